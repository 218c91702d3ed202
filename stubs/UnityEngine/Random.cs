// Stand-in for Unity's Random, not Unity.
namespace UnityEngine {
	public static class Random {
		static System.Random random = new System.Random ();

		// from min, up to but not including max
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
