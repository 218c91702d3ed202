// Stand-in for Unity's Physics2D, not Unity: a ray cast with no direction hits the active collider under the point.
namespace UnityEngine {
	public static class Physics2D {
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D ();
			foreach (GameObject obj in Engine.scene) {
				Collider2D collider = obj.GetComponent<Collider2D> ();
				if (hit.collider == null && collider != null && obj.activeInHierarchy && collider.OverlapPoint (origin)) {
					hit.collider = collider;
				}
			}
			return hit;
		}
	}
}
