// Stand-in for 2D Toolkit's tk2dTextMesh, not 2D Toolkit: the committed text is what shows.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = string.Empty;
	public string shownText = string.Empty;

	public void Commit () {
		shownText = text;
	}
}
