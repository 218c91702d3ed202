// Stand-in for Unity's Component, not Unity: a part of a GameObject.
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;

		public Camera camera {
			get { return GetComponent<Camera> (); }
		}

		public NetworkView networkView {
			get { return GetComponent<NetworkView> (); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// calls this component's method of that name, private or not, as the engine does for messages and RPCs
		internal object Call (string methodName, object[] args) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
