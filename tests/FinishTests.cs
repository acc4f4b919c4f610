/*
 * Plays whole rounds through to the finish screen and checks its counts, verdict text and sound,
 * the high score, which level is unlocked, and where Restart, Levels and Home lead.
 */
using Assets.Scripts;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class FinishTests : Player
	{
		[Fact]
		public void TheFinishScreenJudgesTheRoundAndLeadsOn()
		{
			var output = Launch("click Play", "click Level1") + Round(8, 8);
			Assert.Contains("sound: level_complete_01", output);
			Assert.Equal(new[] { "8", "8", "0", "8", "8" }, new[] { Text("Questions"), Text("Correct"), Text("Wrong"), Text("Score"), Text("HighScore") });
			Assert.Equal("Congratulations on passing Level 1", Text("Result"));
			Assert.Equal(2, PlayerPrefs.GetInt(ConstantProject.LevelCurrent));

			Assert.Contains("sound: says_lets_go", Play("click Restart"));
			Assert.Contains("sound: Jingle_Lose", Round(0, 8));
			Assert.Equal(ConstantProject.UnfortunatelyLevel + 1, Text("Result"));
			Assert.Equal("8", Text("HighScore"));
			Play("click Levels");
			Assert.Equal(ScenesManager.LevelScene, Host.SceneName);
			Play("click Level1");
			Round(0, 8);
			Play("click Home");
			Assert.Equal(ScenesManager.MainScene, Host.SceneName);
		}

		[Theory]
		[InlineData(5, 5, 35, "Jingle_Lose", 5)]
		[InlineData(5, 5, 36, "level_complete_05", 6)]
		[InlineData(6, 6, 41, "Jingle_Lose", 6)]
		[InlineData(6, 6, 42, "level_complete_06", 7)]
		[InlineData(3, 1, 8, "level_complete_01", 3)]
		public void ARoundPassesWithinItsMissesAndUnlocksOnlyPastTheHighestLevel(int unlocked, int level, int right, string sound, int unlockedAfter)
		{
			// Round is passed level times 8. Level 5 gives 40, where 35 right loses and 36 passes;
			// level 6 gives 48, where 41 loses and 42 passes. Passing level 1 with 3 unlocked
			// leaves 3.
			Saved(ConstantProject.LevelCurrent, unlocked);
			var output = Launch("click Play", "click Level" + level) + Round(right, level * 8);
			Assert.Contains("sound: " + sound, output);
			Assert.Equal(unlockedAfter, PlayerPrefs.GetInt(ConstantProject.LevelCurrent));
		}
	}
}
