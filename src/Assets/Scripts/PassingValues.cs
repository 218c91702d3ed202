using UnityEngine;
using System.Collections;

//values the menu scenes hand to a game
public class PassingValues {

	public static string MyNaming = string.Empty;
	public static string OpponentNaming = string.Empty;
	public static bool Canstart = false;
	public static int AvatarId = 0;
	public static int MyTotalScore = 0;
}//class
