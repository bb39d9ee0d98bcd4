/*
 * Leaderboard time spans with explicit values Daily 1, Weekly 2, AllTime 3.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly = 2,
		AllTime = 3
	}
}
