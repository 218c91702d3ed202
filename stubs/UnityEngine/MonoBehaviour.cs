// Stand-in for Unity's MonoBehaviour, not Unity: a script on a GameObject, run by Engine.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.StartCoroutine (this, (IEnumerator)Call (methodName, null));
		}
	}
}
