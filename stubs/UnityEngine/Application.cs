// Stand-in for Unity's Application, not Unity: a level asked for is kept for the host, which leaves the scene.
namespace UnityEngine {
	public static class Application {
		public static string requestedLevel;

		public static void LoadLevel (string name) {
			requestedLevel = name;
		}
	}
}
