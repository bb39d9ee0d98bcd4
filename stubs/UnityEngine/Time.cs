// Stand-in for Unity's Time: simulated frame time; scaled time stops when timeScale is 0.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now, unscaledNow;

		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup => (float)unscaledNow;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		internal static int frameCount;

		internal static void Reset()
		{
			now = unscaledNow = 0;
			deltaTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}

		internal static void Advance(float frameTime)
		{
			frameCount++;
			unscaledDeltaTime = frameTime;
			unscaledNow += frameTime;
			// Unity caps deltaTime at maximumDeltaTime; here the whole frame time is scaled,
			// however long.
			deltaTime = frameTime * timeScale;
			now += deltaTime;
		}
	}
}
