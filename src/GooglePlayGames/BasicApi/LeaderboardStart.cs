/*
 * Leaderboard starting positions: TopScores is 1, so PlayerCentered is implicitly 2.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered
	}
}
