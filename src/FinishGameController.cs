/*
 * Fills the end-of-round screen from GameManager's counters, then judges whether the round passed
 * its level. It shows a matching message and plays that level's win sound or the lose sound. A
 * pass of the highest unlocked level saves the next level through GameManager.SetLevel, which
 * LevelControl later reads to enable level buttons. All the work happens once in Start, which
 * relies on Awake having cached GameManager.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
	public class FinishGameController : MonoBehaviour
	{
		public static FinishGameController Instance = null;
		private GameManager _gameManager;

		public Text TextQuestionCount; //Display total quesion 
		public Text TextAnwserTrue; // Display total anwser true
		public Text TextAnwserFalse; // Display total anwser False
		public Text TextPassLevel; // Display Pass Level or no
		public Text TextHightScoreValue;
		public Text ScoreText;
		/// <summary>
		/// These are static, so the last round's totals stay readable after this object is
		/// destroyed.
		/// </summary>
		public static int CountQuestion; //Count Question show of last game
		public static int CountAnserTrue; // Count event Anwserr true of last gane
		public static int CountAnserFalse; // Count event Anwser False of last gane

		private void Awake()
		{
			MakeInstance();
		}

		private void Update()
		{
		}

		private void Start()
		{
			// Tells GameManager's Escape handling which screen is showing.
			_gameManager.CurrentScene = "FinishGame";
			TextAnwserFalse.text = _gameManager.CountAnswerFalse.ToString();
			TextAnwserTrue.text = _gameManager.CountAnswerTrue.ToString();
			TextQuestionCount.text = _gameManager.TotalQuestion.ToString();
			TextHightScoreValue.text = _gameManager.GetHighScore().ToString();
			ScoreText.text = _gameManager.Score.ToString();

			CountAnserTrue = _gameManager.CountAnswerTrue;
			CountQuestion = _gameManager.TotalQuestion;
			CountAnserFalse = _gameManager.CountAnswerFalse;

			// A level is passed when at most 4 answers (levels 1-5) or 6 answers (levels 6-10) are missed
			//Level 1
			if(_gameManager.Level == 1 & CountQuestion - 4 <= CountAnserTrue)
			{
				// Only beating the highest unlocked level raises it: with level 3 saved, passing
				// level 1 leaves it at 3. The test allows up to 4 misses, so with 20 questions 16
				// correct passes (20 - 4 <= 16) and 15 correct fails.
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);
					
				// The number shown is the level just played, not the one unlocked.
				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv01);
				// Returning here keeps the lose branch at the end from running.
				return;
			}

			//Level 2
			if (_gameManager.Level == 2 & CountQuestion - 4 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv02);
				return;
			}

			//Level 3
			if (_gameManager.Level == 3 & CountQuestion - 4 <= CountAnserTrue)
			{ 
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);
				
				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv03);
				return;
			}

			//Level 4
			if(_gameManager.Level == 4 & CountQuestion - 4 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv04);
				return;
			}

			//Level 5
			if (_gameManager.Level == 5 & CountQuestion - 4 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv05);
				return;
			}

			//Level 6
			if (_gameManager.Level == 6 & CountQuestion - 6 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv06);
				return;
			}

			//Level 7
			if (_gameManager.Level == 7 & CountQuestion - 6 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv07);
				return;
			}

			//Level 8
			if (_gameManager.Level == 8 & CountQuestion - 6 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv08);
				return;
			}

			//Level 9
			if (_gameManager.Level == 9 & CountQuestion - 6 <= CountAnserTrue)
			{
				if (_gameManager.Level == _gameManager.GetLevel())
					_gameManager.SetLevel(_gameManager.Level + 1);

				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv09);
				return;
			}

			//Level 10
			if (_gameManager.Level == 10 & CountQuestion - 6 <= CountAnserTrue)
			{
				// Level 10 is the last one, so a pass saves no new level.
				TextPassLevel.text = ConstantProject.CongratulationsLevel + _gameManager.Level;
				_gameManager.LoadSound(ConstantProject.PathSoundLv10);
			}
			else
			{
				// Every failed round ends here, because each earlier check with a non-matching
				// level falls through to this if/else. A Level outside 1 to 10 also lands here.
				_gameManager.LoadSound(ConstantProject.PathSoundLose);
				TextPassLevel.text = ConstantProject.UnfortunatelyLevel + _gameManager.Level;
			}
			//End
		}
		private void MakeInstance()
		{
			// Unity's == treats a destroyed object as null, so after the scene is left and
			// reloaded, the new controller takes the slot.
			if (Instance != null) return;
			Instance = this;

			// GameManager.Instance must already be set when this Awake runs, since Start uses the
			// cached reference directly.
			_gameManager = GameManager.Instance;
		}
	}
}
