// Stand-in for Unity's Camera, not Unity: the screen and the world share one scale and origin.
namespace UnityEngine {
	public class Camera : Component {
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}
}
