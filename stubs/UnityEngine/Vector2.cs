// Stand-in for Unity's Vector2, not Unity.
namespace UnityEngine {
	public struct Vector2 {
		public static Vector2 zero = new Vector2 (0, 0);
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 point) {
			return new Vector2 (point.x, point.y);
		}
	}
}
