/*
 * A Result subtype that exposes the loaded PlayerStats alongside its Status.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats();
	}
}
