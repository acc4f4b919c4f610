/*
 * Tests play rounds of the quiz through Player's typed commands and check what the screen, the
 * sounds and the saved values show. The first test plays a whole level-10 round and checks the
 * question count, distinct pictures and shuffled answer places. The others check how an answer is
 * judged and paid, how pay falls with time, and what a hint costs.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class RoundTests : Player
	{
		/// <summary>
		/// Reads the five answer labels in button order, so IndexOf gives the place, 0 to 4, of the
		/// right answer.
		/// </summary>
		private static IEnumerable<string> Labels => Enumerable.Range(1, 5).Select(number => Text("Answer" + number));

		[Fact]
		public void ARoundShowsLevelTimesEightDistinctPicturesWithFiveAnswersInRandomOrderAndAClock()
		{
			// Saved launches once to seed every value and then sets the current level to 10 before
			// the real launch.
			Saved(ConstantProject.LevelCurrent, 10);
			Launch("click Play", "click Level10", "wait 5");
			Assert.Equal("You need correct: 74/80", Text("Need"));
			Assert.InRange(int.Parse(Text("Time")), 24, 25);
			Assert.InRange(Get<Image>("Progress").fillAmount, 0.8f, 0.85f);
			// While the message box is open the clock must stand still, so the time read before
			// Agree and three seconds of waiting must still match.
			var time = Text("Time");
			Play("click Agree", "wait 3");
			Assert.Equal(time, Text("Time"));
			Play("click Close");

			var pictures = new List<string>();
			var places = new List<int>();
			for (var question = 1; question <= 80; question++)
			{
				Assert.Equal(question + "/80", Text("Count"));
				Assert.Equal(5, Labels.Distinct().Count());
				// Over 80 questions the right answer must land on all five buttons, which shows
				// the answers are shuffled.
				places.Add(Labels.ToList().IndexOf(RightAnswer));
				pictures.Add(RightAnswer);
				Answer(true);
			}
			Assert.Equal(80, pictures.Distinct().Count());
			Assert.Equal(5, places.Distinct().Count());
		}

		[Fact]
		public void AnAnswerIsJudgedPaidAndFollowedByNext()
		{
			Launch("click Play", "click Level1", "click Agree");
			Assert.Equal("Please click the close button and select an answer.", Text("Message"));
			var right = AnswerButton(true);
			var colour = Colour(right);
			Play("click Close", "click " + right, "wait 0.1");
			Assert.NotEqual(colour, Colour(right));

			Assert.Contains("sound: says_correct", Play("click Agree", "wait 0.1"));
			Assert.Equal(new[] { 3, 1 }, new[] { PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("Highscore") });
			Assert.Equal("3", Text("Coin"));
			Assert.Equal((70, 50), (Colour(right).r, Colour(right).b));
			Play("wait 0.6");
			Assert.False(Get<Button>("Next").enabled);
			Play("wait 0.2", "click Next");
			Assert.Equal("2/8", Text("Count"));

			right = AnswerButton(true);
			Assert.Contains("sound: says_incorrect", Play("click " + AnswerButton(false), "click Agree", "wait 0.1"));
			Assert.Equal((250, 102), (Colour(right).g, Colour(right).b));
			Assert.Equal("3", Text("Coin"));
			Play("wait 1", "click Next");
			// Two of eight questions are done, so six more right answers end the round and open
			// the finish scene.
			Round(6, 6);
			Assert.Equal(ScenesManager.FinishGameScene, Host.SceneName);
		}

		/// <summary>
		/// Later answers pay less: after 5 seconds a right answer pays 3 coins, after 15 it pays 2,
		/// after 25 it pays 1.
		/// </summary>
		[Theory]
		[InlineData(5, 3)]
		[InlineData(15, 2)]
		[InlineData(25, 1)]
		public void ARightAnswerPaysByTheTimeLeft(int seconds, int coins)
		{
			Launch("click Play", "click Level1", "wait " + seconds);
			Answer(true);
			Assert.Equal(coins, PlayerPrefs.GetInt("Coin"));
		}

		[Fact]
		public void AHintCostsThirtyCoinsAndBlinksTheRightAnswer()
		{
			// Exactly 30 coins buy one hint and leave 0, so the second hint shows the
			// not-enough-gold message.
			Saved(ConstantProject.Coin, 30);
			Launch("click Play", "click Level1");
			var right = AnswerButton(true);
			Assert.Contains("sound: says_thats_a_hit", Play("click Hint", "wait 0.1"));
			Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
			Assert.Equal((70, 100), (Colour(right).r, Colour(right).b));

			Answer(false);
			Play("click Hint");
			Assert.StartsWith("You do not have enough gold", Text("Message"));
			Play("click Close");
			Assert.False(Commands.Find("MessageBox").activeSelf);
		}
	}
}
