// Stand-in for Unity's NetworkView, not Unity: RPCs to the components of its object, on this peer and over Network on the other.
namespace UnityEngine {
	public class NetworkView : Component {
		// mine on the host, and where there is no network
		public bool isMine {
			get { return !Network.isClient; }
		}

		public void RPC (string name, RPCMode mode, params object[] args) {
			Network.Send (name, args);
			if (mode == RPCMode.All) {
				Receive (name, args);
			}
		}

		internal void Receive (string name, object[] args) {
			foreach (Component component in gameObject.components.ToArray ()) {
				component.Call (name, args);
			}
		}
	}
}
