using Xunit;

// The campaign's rules that SungkaBoard rests on.
public class GameProgressTests {
	[Fact]
	public void TwoWonRoundsTakeAStageTwoLostLoseItAndTheLastStageWonFinishes () {
		GameProgress.restartProgress ();
		GameProgress.NextStage ();
		Assert.Equal (1, GameProgress.stage);
		GameProgress.roundWinner ("player");
		GameProgress.roundWinner ("draw");
		GameProgress.roundWinner ("opponent");
		Assert.Equal (1, GameProgress.stage);
		GameProgress.roundWinner ("player");
		Assert.Equal (2, GameProgress.stage);
		GameProgress.roundWinner ("opponent");
		Assert.False (GameProgress.isLose ());
		GameProgress.roundWinner ("opponent");
		Assert.True (GameProgress.isLose ());
		GameProgress.restartProgress ();
		Assert.Equal (1, GameProgress.stage);
		Assert.False (GameProgress.isLose ());
		for (int round = 0; round < 8; round++) {
			Assert.False (GameProgress.isFinished ());
			GameProgress.roundWinner ("player");
		}
		Assert.True (GameProgress.isFinished ());
	}
}
