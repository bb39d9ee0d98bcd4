/*
 * Internal factory contract producing a PlatformConfiguration and a TokenClient, plus a
 * player-stats fetch that reports a status code and stats through a callback.
 */
using GooglePlayGames.Native.PInvoke;
using System;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration();

		TokenClient CreateTokenClient();

		void GetPlayerStats(IntPtr apiClient, Action<BasicApi.CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
	}
}
