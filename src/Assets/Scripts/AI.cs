/*
 * Holds the sprite names for each stage and picks the computer's move at random.
 */
using UnityEngine;
using System.Collections;

public class AI {

	//sprite names, one for each stage
	public static string[] opponents = { "opponent1", "opponent2", "opponent3", "opponent4" };
	public static string[] boards = { "board1", "board2", "board3", "board4" };
	public static string[] heads = { "head1", "head2", "head3", "head4" };
	public static string[] houses = { "house1", "house2", "house3", "house4" };
	public static string[] pebbles = { "pebble1", "pebble2", "pebble3", "pebble4" };

	//the computer's house, 7 to 13
	public static int computerMove()
	{
		// The upper bound of the integer Random.Range is exclusive, so the result is 7 to 13.
		return Random.Range (7, 14);
	}
}//class
