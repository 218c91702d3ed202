// The host's part, what Unity's scene files and editor would hold: builds the scene that a script's inspector
// fields expect, turns typed commands into clicks and button presses, and shows the screen as text.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class Scene {
	//the scene's sprite collection: the names AI gives, the art is a blank placeholder
	public static string[] sprites = new[] { "avatar" }.Concat (AI.opponents).Concat (AI.boards).Concat (AI.heads).Concat (AI.houses).Concat (AI.pebbles).ToArray ();
	/// <summary>
	/// Opaque white as text; Render leaves out board sprites whose colour string ends with it.
	/// </summary>
	static string white = new Color (1, 1, 1, 1).ToString ();

	public GameObject board;
	public MonoBehaviour script;
	/// <summary>
	/// Fourteen houses for a board; Test replaces the array with three.
	/// </summary>
	public GameObject[] houses = new GameObject[14];
	public GameObject[] heads;
	/// <summary>
	/// parts are the objects Apply finds by name and Render lists when active; pictures are the
	/// sprites whose sprite name Render prints.
	/// </summary>
	List<GameObject> parts = new List<GameObject> ();
	List<GameObject> pictures = new List<GameObject> ();
	//command: the button that must be shown, and the method it calls on the board
	Dictionary<string, string[]> buttons = new Dictionary<string, string[]> ();

	public static Scene Single (float gameSpeed, bool debugMode) {
		Scene scene = Board<SungkaBoard> (gameSpeed);
		scene.Set ("debugMode", debugMode);
		scene.Part ("enterName", null, false);
		scene.Button ("play", "playButton", "gameStart");
		scene.Button ("restart", "LoseBox", "restartStages");
		GameObject[] BGM = new GameObject[4];
		for (int i = 0; i < BGM.Length; i++) {
			// Only BGM1 starts active and playing; the other three tracks and both endings start
			// hidden.
			BGM[i] = scene.Part ("BGM" + (i + 1), null, i == 0);
			BGM[i].AddComponent<AudioSource> ().isPlaying = i == 0;
		}
		scene.Set ("BGM", BGM);
		GameObject[] EndingBGM = { scene.Part ("EndingWin", null, false), scene.Part ("EndingLose", null, false) };
		foreach (GameObject music in EndingBGM) {
			music.AddComponent<AudioSource> ();
		}
		scene.Set ("EndingBGM", EndingBGM);
		return scene;
	}

	//once connected: the players' names, then the board with its NetworkView
	public static Scene Multi (float gameSpeed, bool winnerHost, bool winnerClient) {
		// The side that joined is "2 Player" and the host "1 Player"; these are set before any
		// frame, so the board's Start can already see them.
		PassingValues.MyNaming = Network.isClient ? "2 Player" : "1 Player";
		PassingValues.OpponentNaming = Network.isClient ? "1 Player" : "2 Player";
		PassingValues.Canstart = true;
		Scene scene = Board<SungkaBoardMulti> (gameSpeed);
		// NetworkView.Receive calls the components of its own object, so it must sit on the board
		// to reach the board script.
		scene.board.AddComponent<NetworkView> ();
		scene.Set ("winnerHost", winnerHost);
		scene.Set ("winnerClient", winnerClient);
		// The two name texts are shown at once, unlike the hidden texts from Board.
		scene.Text ("playerName", scene.board.parent, string.Empty).SetActive (true);
		scene.Text ("compName", scene.board.parent, string.Empty).SetActive (true);
		scene.Part ("resetButton", scene.board.parent, false);
		scene.Part ("winBox", scene.board.parent, false);
		scene.Button ("play", "playButton", "starting");
		scene.Button ("reset", "resetButton", "reset");
		return scene;
	}

	/// <summary>
	/// A scene with three sprites and no heads, so Render prints only their colours; script stays
	/// null and nothing here calls Set.
	/// </summary>
	public static Scene Test () {
		Engine.Clear ();
		Scene scene = new Scene ();
		GameObject camera = new GameObject ("camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<tk2dCamera> ();
		scene.houses = new GameObject[3];
		for (int i = 0; i < scene.houses.Length; i++) {
			scene.houses[i] = Sprite ("sprite" + i, null, "avatar");
			// Each collider is centred at x = i, the x that Apply sets for the typed number i.
			scene.houses[i].AddComponent<Collider2D> ().center = new Vector2 (i, 0);
		}
		scene.board = new GameObject ("test");
		scene.board.AddComponent<TESTSCRIPT> ().mcamera = camera;
		scene.board.AddComponent<NetworkView> ();
		return scene;
	}

	//the parts both boards have; Set skips a field the script does not have
	static Scene Board<T> (float gameSpeed) where T : MonoBehaviour, new() {
		Engine.Clear ();
		Scene scene = new Scene ();
		GameObject holder = new GameObject ("gameHolder");
		scene.board = Sprite ("sungkaBoard", holder, AI.boards[0]);
		scene.script = scene.board.AddComponent<T> ();
		scene.pictures.Add (scene.board);
		scene.Set ("gameHolder", holder);
		scene.Set ("sungkaBoard", scene.board);
		scene.Set ("gameSpeed", gameSpeed);
		GameObject[] pebbles = new GameObject[14];
		for (int i = 0; i < 14; i++) {
			scene.houses[i] = Counted ("house" + i, holder, AI.houses[0]);
			scene.houses[i].AddComponent<Collider2D> ().center = new Vector2 (i, 0);
			if (i <= 6) {
				scene.houses[i].tag = "dhouse";
			}
			pebbles[i] = Sprite ("pebble" + i, holder, AI.pebbles[0]);
		}
		scene.heads = new[] { Counted ("head0", holder, AI.heads[0]), Counted ("head1", holder, AI.heads[0]) };
		scene.Set ("houses", scene.houses);
		scene.Set ("heads", scene.heads);
		scene.Set ("pebbles", pebbles);
		scene.Set ("headPebbles", new[] { Sprite ("headPebble0", holder, AI.pebbles[0]), Sprite ("headPebble1", holder, AI.pebbles[0]) });
		GameObject camera = new GameObject ("sceneCamera");
		camera.AddComponent<Camera> ();
		// The field receives the tk2dCamera component, not its GameObject.
		scene.Set ("sceneCamera", camera.AddComponent<tk2dCamera> ());
		foreach (string avatar in new[] { "compAvatar", "playerAvatar" }) {
			GameObject picture = Sprite (avatar, holder, avatar == "compAvatar" ? AI.opponents[0] : "avatar");
			scene.pictures.Add (picture);
			scene.Set (avatar, picture);
		}
		scene.Text ("playerTxt", holder, "Your turn");
		scene.Text ("opponentTxt", holder, "Opponent's turn");
		scene.Text ("winnerTxt", holder, string.Empty);
		scene.Text ("nxtGameTxt", holder, string.Empty);
		scene.Text ("nxtGameCounter", holder, string.Empty);
		// Only the play button is shown at the start; the back menu and the lose box stay hidden.
		scene.Part ("playButton", holder, true);
		scene.Part ("backMenu", holder, false);
		scene.Part ("LoseBox", holder, false);
		scene.Button ("resume", "backMenu", "resumeGame");
		scene.Button ("end", "backMenu", "endButton");
		return scene;
	}

	/// <summary>
	/// GetSpriteIdByName looks the name up in sprites; Render reads the id back as an index into
	/// the same array.
	/// </summary>
	static GameObject Sprite (string name, GameObject parent, string spriteName) {
		GameObject obj = new GameObject (name, parent);
		tk2dSprite sprite = obj.AddComponent<tk2dSprite> ();
		sprite.collection = sprites;
		sprite.spriteId = sprite.GetSpriteIdByName (spriteName);
		return obj;
	}

	//a sprite with a child that holds its Pebbles and shows their count
	static GameObject Counted (string name, GameObject parent, string spriteName) {
		GameObject obj = Sprite (name, parent, spriteName);
		GameObject count = new GameObject ("count", obj);
		count.AddComponent<tk2dTextMesh> ();
		// The text mesh is added first because setPebbles writes the count through it.
		count.AddComponent<Pebbles> ().setPebbles ("0");
		return obj;
	}

	/// <summary>
	/// Registers the object in parts so that Apply can find it by name and Render can list it.
	/// </summary>
	GameObject Part (string field, GameObject parent, bool shown) {
		GameObject part = new GameObject (field, parent);
		part.SetActive (shown);
		parts.Add (part);
		Set (field, part);
		return part;
	}

	GameObject Text (string field, GameObject parent, string text) {
		GameObject part = Part (field, parent, false);
		part.AddComponent<tk2dTextMesh> ().text = text;
		// Render shows shownText, so the text is committed here, right after it is set.
		part.GetComponent<tk2dTextMesh> ().Commit ();
		return part;
	}

	void Button (string command, string field, string method) {
		// A later call with the same command replaces the earlier one.
		buttons[command] = new[] { field, method };
	}

	//as the inspector does, where the script has the field
	void Set (string field, object value) {
		// GetField without binding flags finds only public instance fields; ?. skips a field the
		// script lacks.
		script.GetType ().GetField (field)?.SetValue (script, value);
	}

	//a house number clicks it; a number with no house clicks an empty spot; a button answers only while it is shown
	public void Apply (string command) {
		int number;
		string[] button;
		// "3" puts the mouse at (3, 0, 0) and presses Fire1 for one frame; a negative number
		// parses too and lands on no house. A word that is no known command does nothing.
		if (int.TryParse (command, out number)) {
			Input.mousePosition = new Vector3 (number, 0, 0);
			Input.PressButton ("Fire1");
		} else if (command == "esc") {
			Input.PressKey (KeyCode.Escape);
		} else if (buttons.TryGetValue (command, out button) && parts.Find (part => part.name == button[0]).activeInHierarchy) {
			board.SendMessage (button[1]);
		}
	}

	public string Render () {
		StringBuilder screen = new StringBuilder ();
		if (heads != null) {
			// Top row: houses 13 down to 7 with head 1; bottom row: houses 0 to 6 with head 0.
			Row (screen, 13, -1, 1);
			Row (screen, 0, 1, 0);
		}
		Line (screen, "colours", houses.Concat (heads ?? new GameObject[0]).Select (sprite => sprite.name + " " + sprite.GetComponent<tk2dSprite> ().color)
			.Where (colour => heads == null || !colour.EndsWith (white)));
		Line (screen, "sprites", pictures.Select (picture => picture.name + " " + sprites[picture.GetComponent<tk2dSprite> ().spriteId]));
		IEnumerable<GameObject> shown = parts.Where (part => part.activeInHierarchy);
		Line (screen, "shown", shown.Where (part => part.GetComponent<AudioSource> () == null)
			.Select (part => part.name + (part.GetComponent<tk2dTextMesh> () != null ? " \"" + part.GetComponent<tk2dTextMesh> ().shownText + "\"" : string.Empty)));
		// Lists active parts with an AudioSource, whatever their isPlaying value.
		Line (screen, "music", shown.Where (part => part.GetComponent<AudioSource> () != null).Select (part => part.name));
		if (heads != null) {
			screen.AppendLine ("score: " + ScoreScript.Score);
		}
		return screen.ToString ();
	}

	static void Line (StringBuilder screen, string title, IEnumerable<string> items) {
		// A line with no items is left out entirely.
		if (items.Any ()) {
			screen.AppendLine (title + ": " + string.Join (", ", items));
		}
	}

	void Row (StringBuilder screen, int first, int direction, int head) {
		// With first 13 and direction -1, i runs 13 to 7 and stops at 6; "{0,3}:{1,-3}" prints
		// house 13 holding 4 as " 13:4  ".
		for (int i = first; i != first + 7 * direction; i += direction) {
			screen.Append (string.Format ("{0,3}:{1,-3}", i, Count (houses[i])));
		}
		screen.AppendLine (" | head " + head + ": " + Count (heads[head]));
	}

	public static string Count (GameObject holder) {
		// The house or head sprite itself has no text mesh, so this finds the text of its count
		// child.
		return holder.GetComponentInChildren<tk2dTextMesh> ().shownText;
	}
}
