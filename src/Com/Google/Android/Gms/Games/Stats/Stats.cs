/*
 * Declares loading player stats for a GoogleApiClient, optionally forcing a reload, returned as a
 * PendingResult.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats
	{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
	}
}
