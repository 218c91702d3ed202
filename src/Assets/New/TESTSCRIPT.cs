/*
 * On the client that owns the network view, a click raycasts at the pointer through the
 * tk2dCamera's camera. The sprite it hits is tinted the same blue the board uses for local moves.
 */
using UnityEngine;

public class TESTSCRIPT : MonoBehaviour {

	public GameObject mcamera;
	
	private Camera main;

	// Use this for initialization
	void Start () {
		main = mcamera.GetComponent<tk2dCamera>().camera;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (networkView.isMine) {
			if (Input.GetButtonDown ("Fire1")) {
				RaycastHit2D hitinfo = Physics2D.Raycast (main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
				if ((hitinfo.collider != null)) {
					GameObject obj = hitinfo.collider.gameObject; 
					obj.GetComponent<tk2dSprite> ().color = new Color (103.0f / 255.0f, 0.433f, 1.0f, 1.0f);
				}
			}
		}
	
	}
}
