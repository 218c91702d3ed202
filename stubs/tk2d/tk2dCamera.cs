// Stand-in for 2D Toolkit's tk2dCamera, not 2D Toolkit: its camera is the Camera on its object.
using UnityEngine;

public class tk2dCamera : MonoBehaviour {
}
