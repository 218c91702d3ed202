// Stand-in for Unity's RPC attribute, not Unity: marks a method that the other peer may call.
using System;

namespace UnityEngine {
	public class RPC : Attribute {
	}
}
