// Stand-in for Unity's Input: no device here; the host presses the mouse for one frame.
namespace UnityEngine
{
	public static class Input
	{
		internal static bool mousePressed;

		internal static void Clear() => mousePressed = false;

		public static bool GetMouseButtonDown(int button) => button == 0 && mousePressed;
		public static bool GetMouseButton(int button) => button == 0 && mousePressed;
		public static bool GetKeyDown(KeyCode key) => false;
	}

	public enum KeyCode { None = 0, C = 99 }
}
