/*
 * Selects where reads come from: cache-or-network (0) or network only (1).
 */
namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork,
		ReadNetworkOnly
	}
}
