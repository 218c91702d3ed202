// Stand-in for Unity's Input, not Unity: what the host presses holds for one frame.
namespace UnityEngine {
	public static class Input {
		public static Vector3 mousePosition;
		static string buttonDown;
		static KeyCode keyDown;

		public static bool GetButtonDown (string buttonName) {
			return buttonDown == buttonName;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}

		public static void PressButton (string buttonName) {
			buttonDown = buttonName;
		}

		public static void PressKey (KeyCode key) {
			keyDown = key;
		}

		internal static void EndFrame () {
			buttonDown = null;
			keyDown = KeyCode.None;
		}
	}
}
