// Stand-in for Unity's Social API: the sign-in service has no network here; reports are recorded.
using System;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			EngineHost.Record("Social.ReportScore " + score + " " + board);
			if (callback != null) callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			EngineHost.Record("Social.ReportProgress " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
			if (callback != null) callback(true);
		}

		public static void ShowLeaderboardUI() { EngineHost.Record("Social.ShowLeaderboardUI"); }

		public static void ShowAchievementsUI() { EngineHost.Record("Social.ShowAchievementsUI"); }

		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }

			// Signing in needs the platform's service, which is not reachable: it fails.
			public void Authenticate(Action<bool> callback)
			{
				EngineHost.Record("Social.Authenticate");
				if (callback != null) callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
