// Stand-in for Unity's Time, not Unity: kept by Engine.
namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}
}
