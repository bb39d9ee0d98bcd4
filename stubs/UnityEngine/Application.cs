// Stand-in for Unity's Application: scene loading (at the end of the frame), the save folder, the device's
// language and network, and requests that go outside (recorded in EngineHost.Records).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Unlike Unity's per-platform path, this is GAME_SAVE_DIR, or else a fixed folder under
		/// the user's home.
		/// </summary>
		public static string persistentDataPath =>
			Environment.GetEnvironmentVariable("GAME_SAVE_DIR") is string dir && dir != ""
				? dir
				: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "dreamshooter");

		public static SystemLanguage systemLanguage => EngineHost.SystemLanguage;
		public static NetworkReachability internetReachability => EngineHost.Reachability;

		public static void LoadLevel(int index) => EngineHost.RequestLoad(index);
		public static AsyncOperation LoadLevelAsync(int index) => EngineHost.RequestLoad(index);

		/// <summary>
		/// Both only record the request: Unity opens the URL and writes a screenshot file.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.Record("OpenURL " + url);
		public static void CaptureScreenshot(string filename, int superSize = 0) => EngineHost.Record("CaptureScreenshot " + filename);
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish,
		Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}
}
