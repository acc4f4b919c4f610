/*
 * The five scenes as their scene files would hold them: objects, components, serialized fields
 * and button wiring. The objects are added in the order the scripts' Awake methods need.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using Assets.Scripts.PlayGame;
using Assets.Scripts.SoundsGame;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Scenes
	{
		public static void Register()
		{
			// Each builder is stored under the scene name ScenesManager uses and runs every time
			// that scene loads, so each load makes fresh objects.
			Host.RegisterScene(ScenesManager.MainScene, MainMenu);
			Host.RegisterScene(ScenesManager.LevelScene, LevelMenu);
			Host.RegisterScene(ScenesManager.PlayGameScene, PlayGame);
			Host.RegisterScene(ScenesManager.FinishGameScene, FinishGame);
			Host.RegisterScene(ScenesManager.OptionScene, Option);
		}

		private static void MainMenu()
		{
			var music = new GameObject("Music");
			var musicSource = music.AddComponent<AudioSource>();
			// AddComponent sends Awake before it returns, so a field set on the result, like this
			// AudioSource, is seen from Start on but not in Awake.
			music.AddComponent<MusicGame>().AudioSource = musicSource;
			var sound = new GameObject("Sound");
			var soundSource = sound.AddComponent<AudioSource>();
			sound.AddComponent<SoundGame>().AudioSource = soundSource;
			new GameObject("GameManager").AddComponent<GameManager>();
			new GameObject("Ads").AddComponent<AdsController>();
			// The menu buttons call methods of this ScenesManager, which is destroyed along with
			// the scene when the next one loads.
			var scenes = new GameObject("ScenesManager").AddComponent<ScenesManager>();
			var menu = new GameObject("MainMenu").AddComponent<MainMenuController>();
			menu.GroupButtons = new[]
			{
				MakeButton("Play", "Play", scenes.LevelMenu),
				MakeButton("Option", "Option", scenes.OptionMenu),
				MakeButton("Exit", "Exit", scenes.ExitGame)
			};
		}

		private static void LevelMenu()
		{
			var scenes = new GameObject("ScenesManager").AddComponent<ScenesManager>();
			// Levels 1 to 10 each get a Text named LevelN with a Button on the same object and no
			// Image; each lambda captures its own level, so Level3 calls PlayMenu(3).
			var texts = Enumerable.Range(1, 10).Select(level =>
			{
				var text = MakeText("Level" + level, level.ToString());
				text.gameObject.AddComponent<Button>().onClick.AddListener(() => scenes.PlayMenu(level));
				return text;
			}).ToArray();
			new GameObject("LevelMenu").AddComponent<LevelControl>().Texts = texts;
			MakeButton("Back", "Back", scenes.MainMenu);
		}

		private static void PlayGame()
		{
			new GameObject("ScenesManager").AddComponent<ScenesManager>();
			// These are declared before the buttons so that their listeners can capture them; both
			// are set further down, before any command can click.
			GameController game = null;
			ButtonAds ads = null;
			var answers = Enumerable.Range(1, 5).Select(number =>
			{
				// The variable is set to null first because a lambda may only capture a variable
				// that is already assigned; the listener then passes its own button.
				Button answer = null;
				answer = MakeButton("Answer" + number, string.Empty, () => game.SelectAnswerButton(answer));
				return answer;
			}).ToList();
			var hint = MakeButton("Hint", "Hint", () => game.HitClickButton());
			var agree = MakeButton("Agree", "Agree", () => game.AgreeClickButton());
			var next = MakeButton("Next", "Next", () => game.NextClickButton());
			var coin = MakeText("Coin");
			var level = MakeText("Level");
			var count = MakeText("Count");
			var time = MakeText("Time");
			var need = MakeText("Need");
			var picture = new GameObject("Picture").AddComponent<Image>();
			var progress = new GameObject("Progress").AddComponent<Image>();
			// Message and Close are children of this panel, so making the panel inactive hides
			// both from Show and makes Close refuse clicks.
			var panel = new GameObject("MessageBox");
			var message = MakeText("Message", string.Empty, panel);
			MakeButton("Close", "Close", () => game.HidePanelMessagebox(), panel);
			var getCoin = MakeButton("GetCoin", string.Empty, () => ads.GetCoin());

			// GameController is built after every object it is wired to, and its fields are set
			// right after, before the Host sends Start at the end of the load.
			game = new GameObject("GameController").AddComponent<GameController>();
			game.GroupQuestionButtons = answers;
			game.CoinValueText = coin;
			Serialize(game, "_levelCurrentText", level);
			Serialize(game, "_countAnswerText", count);
			Serialize(game, "_timeAnswerText", time);
			Serialize(game, "_messengerPassText", need);
			Serialize(game, "_hitButton", hint);
			Serialize(game, "_agreeButton", agree);
			Serialize(game, "_nextButton", next);
			Serialize(game, "_panelMessagebox", panel);
			Serialize(game, "_contentMessagebox", message);
			Serialize(game, "_showImage", picture);
			Serialize(game, "_processbarImage", progress);
			new GameObject("ButtonEffects").AddComponent<ButtonEffects>();
			ads = new GameObject("ButtonAds").AddComponent<ButtonAds>();
			Serialize(ads, "_getCoinButton", getCoin);
		}

		private static void FinishGame()
		{
			var scenes = new GameObject("ScenesManager").AddComponent<ScenesManager>();
			var questions = MakeText("Questions");
			var correct = MakeText("Correct");
			var wrong = MakeText("Wrong");
			var result = MakeText("Result");
			var highScore = MakeText("HighScore");
			var score = MakeText("Score");
			var finish = new GameObject("FinishGame").AddComponent<FinishGameController>();
			finish.TextQuestionCount = questions;
			finish.TextAnwserTrue = correct;
			finish.TextAnwserFalse = wrong;
			finish.TextPassLevel = result;
			finish.TextHightScoreValue = highScore;
			finish.ScoreText = score;
			MakeButton("Restart", "Restart", scenes.RestartGame);
			MakeButton("Levels", "Levels", scenes.LevelMenu);
			MakeButton("Home", "Home", scenes.MainMenu);
		}

		private static void Option()
		{
			var scenes = new GameObject("ScenesManager").AddComponent<ScenesManager>();
			var music = new GameObject("MusicVolume").AddComponent<Slider>();
			var sound = new GameObject("SoundVolume").AddComponent<Slider>();
			var option = new GameObject("Option");
			// Both volume controllers sit on the Option object, while their sliders are separate
			// objects that Commands can find by name.
			option.AddComponent<VolumeMusicControler>().VolumeMusic = music;
			option.AddComponent<VolumeSoundControler>().VolumeSoundSlider = sound;
			MakeButton("Back", "Back", scenes.MainMenu);
		}

		private static Text MakeText(string name, string text = "", GameObject parent = null)
		{
			// Giving a parent makes this object a child, so it is destroyed with the parent and
			// shares its active state.
			var component = new GameObject(name, parent).AddComponent<Text>();
			component.text = text;
			return component;
		}

		/// <summary>A Button with its Image and a child Text for its label.</summary>
		private static Button MakeButton(string name, string label, Action onClick, GameObject parent = null)
		{
			var gameObject = new GameObject(name, parent);
			// The Image goes on before the Button, whose image property looks it up on the same
			// object; the child Label is what Describe and GetComponentInChildren read.
			gameObject.AddComponent<Image>();
			var button = gameObject.AddComponent<Button>();
			MakeText("Label", label, gameObject);
			button.onClick.AddListener(onClick);
			return button;
		}

		/// <summary>Sets a [SerializeField] private field, as Unity's scene loader does.</summary>
		private static void Serialize(object target, string field, object value)
		{
			// GetField with Instance and NonPublic finds private fields declared on the target's
			// own type, not inherited ones; a name it cannot find gives null, and SetValue then
			// throws NullReferenceException.
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}
	}
}
