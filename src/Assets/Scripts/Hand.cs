using UnityEngine;
using System.Collections;

public class Hand {

	//pebbles in the sowing hand
	public static int Pebbles = 0;
}//class
