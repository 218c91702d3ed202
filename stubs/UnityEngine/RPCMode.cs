// Stand-in for Unity's RPCMode, not Unity.
namespace UnityEngine {
	public enum RPCMode {
		All,
		Others
	}
}
