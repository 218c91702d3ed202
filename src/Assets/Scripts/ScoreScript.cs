/*
 * Holds one shared score, which Scene's Render prints under the board.
 */
using UnityEngine;
using System.Collections;

public class ScoreScript {

	public static int Score = 0;
}//class
