using UnityEngine;
using System.Collections;

//the campaign: two won rounds take a stage, two lost rounds lose it
public class GameProgress {

	public const int lastStage = 4;
	public static int stage = 1;
	public static int currentStage = 1;
	public static int playerWin = 0;
	public static int computerWin = 0;

	public static void restartProgress()
	{
		stage = 1;
		currentStage = 1;
		playerWin = 0;
		computerWin = 0;
	}

	//moves the campaign on once the stage is won
	public static void NextStage()
	{
		if (playerWin >= 2) {
			stage = stage + 1;
			playerWin = 0;
			computerWin = 0;
		}
	}

	public static void roundWinner(string winner)
	{
		if (winner == "player") {
			playerWin = playerWin + 1;
			NextStage ();
		} else if (winner == "opponent") {
			computerWin = computerWin + 1;
		}//a draw counts for neither
	}

	public static bool isFinished()
	{
		return stage > lastStage;
	}

	public static bool isLose()
	{
		return computerWin >= 2;
	}
}//class
