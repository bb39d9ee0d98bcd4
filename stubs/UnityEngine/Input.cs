// Stand-in for Unity's Input: no device here; the host presses the mouse (one touch) for a frame.
namespace UnityEngine
{
	public static class Input
	{
		internal static bool mousePressed;

		internal static void Clear() => mousePressed = false;

		public static bool GetMouseButtonDown(int button) => button == 0 && mousePressed;
		public static bool GetMouseButton(int button) => button == 0 && mousePressed;
		public static bool GetMouseButtonUp(int button) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKey(KeyCode key) => false;
		public static float GetAxis(string axisName) => 0f;
		public static int touchCount => mousePressed ? 1 : 0;
		public static Vector3 mousePosition => Vector3.zero;
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, C = 99 }
}
