/*
 * Runs a test scene through two inputs with play steps between, then checks house sprite colors in
 * order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The TESTSCRIPT scene: a click tints a sprite blue.
public class TestScriptTests {
	[Fact]
	public void AClickTintsThatSpriteBlueAndAClickOnAnEmptySpotNothing () {
		Scene scene = Scene.Test ();
		Play.Run (0.02f);
		scene.Apply ("1");
		Play.Run (0.02f);
		scene.Apply ("5");
		Play.Run (0.02f);
		string white = new Color (1, 1, 1, 1).ToString ();
		string blue = new Color (103.0f / 255.0f, 0.433f, 1.0f, 1.0f).ToString ();
		// Colors compare by their string form, and only the second house should end blue.
		Assert.Equal (new[] { white, blue, white }, scene.houses.Select (sprite => sprite.GetComponent<tk2dSprite> ().color.ToString ()));
	}
}
