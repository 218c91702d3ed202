// Stand-in for 2D Toolkit's tk2dSprite, not 2D Toolkit: a sprite of the collection the scene gives, and its colour.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color (1, 1, 1, 1);
	public int spriteId;
	public string[] collection;

	public int GetSpriteIdByName (string name) {
		return Array.IndexOf (collection, name);
	}
}
