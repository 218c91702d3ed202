// Stand-in for Unity's Collider2D, not Unity: a box on its object, in world coordinates.
using System;

namespace UnityEngine {
	public class Collider2D : Component {
		public Vector2 center;
		public Vector2 size = new Vector2 (1, 1);

		public bool OverlapPoint (Vector2 point) {
			return Math.Abs (point.x - center.x) * 2 < size.x && Math.Abs (point.y - center.y) * 2 < size.y;
		}
	}
}
