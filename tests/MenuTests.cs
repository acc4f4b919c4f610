/*
 * Walks the menus. It checks the launch defaults and one copy of each kept manager, main menu
 * navigation and exit, and which levels the level menu lets through. It also checks option sliders
 * that change the volumes at once and keep them across a launch, and the scene Escape returns to
 * from each screen.
 */
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.SoundsGame;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests : Player
	{
		private static int Live<T>() where T : Component
		{
			// Counts the live objects that carry T; objects destroyed by a scene load are already
			// gone from Host.Objects.
			return Host.Objects.Count(gameObject => gameObject.GetComponent<T>() != null);
		}

		[Fact]
		public void LaunchSeedsTheSavedValuesKeepsOneOfEachAndAppliesTheVolumes()
		{
			Launch("click Play", "click Back");

			Assert.Equal(ScenesManager.MainScene, Host.SceneName);
			Assert.Equal(new[] { 0, 0, 1 }, new[] { "Coin", "Highscore", "LevelCurrent" }.Select(PlayerPrefs.GetInt));
			Assert.Equal(new[] { 0.25f, 1f, 0f }, new[] { "VolumeMusic", "VolumeSound", "TimeGetCoin" }.Select(PlayerPrefs.GetFloat));
			// Returning to the main menu runs its builder again, which makes new copies, yet only
			// one of each is expected here.
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Live<GameManager>(), Live<MusicGame>(), Live<SoundGame>(), Live<AdsController>() });
			Assert.Equal(0.25f, Get<AudioSource>("Music").volume);
			Assert.Equal(1f, Get<AudioSource>("Sound").volume);
		}

		[Fact]
		public void MainMenuOpensTheLevelMenuAndOptionsAndExits()
		{
			Launch("click Play");
			Assert.Equal(ScenesManager.LevelScene, Host.SceneName);
			Play("click Back", "click Option");
			Assert.Equal(ScenesManager.OptionScene, Host.SceneName);
			Play("click Back", "click Exit");
			Assert.False(Host.Running);
		}

		[Fact]
		public void LevelMenuEnablesTheUnlockedLevelsOnly()
		{
			Saved(ConstantProject.LevelCurrent, 2);
			Launch("click Play");

			Assert.True(Get<Button>("Level2").enabled);
			Assert.False(Get<Button>("Level3").enabled);
			Assert.Equal(53, Get<Text>("Level3").color.r);
			// This message is what Commands prints when Host.Click refuses a disabled button.
			Assert.Contains("Level3 takes no click", Play("click Level3"));
			Assert.Contains("sound: says_lets_go", Play("click Level2"));
			Assert.Equal("Level: 2", Text("Level"));
			Play("key Escape", "click Back");
			Assert.Equal(ScenesManager.MainScene, Host.SceneName);
		}

		[Fact]
		public void OptionsChangeTheVolumesAtOnceAndKeepThemAcrossALaunch()
		{
			Launch("click Option");
			Assert.Equal(0.25f, Get<Slider>("MusicVolume").value);
			Play("slide MusicVolume 0.5", "slide SoundVolume 0.3");
			Assert.Equal(0.5f, Get<AudioSource>("Music").volume);
			Assert.Equal(0.3f, Get<AudioSource>("Sound").volume);
			Play("click Back", "quit");

			// Quit saved PlayerPrefs, and Host.Start reads them back on this launch.
			Launch("click Option");
			Assert.Equal(0.5f, Get<AudioSource>("Music").volume);
			Assert.Equal(0.3f, Get<Slider>("SoundVolume").value);
		}

		[Theory]
		[InlineData("", "MainMenu", null)]
		[InlineData("click Play", "LevelMenu", "MainMenu")]
		[InlineData("click Play|click Level1", "PlayGame", "LevelMenu")]
		[InlineData("click Play|click Level1|round", "FinishGame", "LevelMenu")]
		[InlineData("click Option", "Option", "MainMenu")]
		public void EscapeGoesBack(string path, string from, string to)
		{
			Launch();
			// Empty steps are skipped, so the "" case only launches, and the round step plays a
			// round of 8 with none right.
			foreach (var step in path.Split('|').Where(step => step != string.Empty))
				if (step == "round") Round(0, 8);
				else Play(step);
			Assert.Equal(from, Host.SceneName);

			Play("key Escape");
			// A null target means that Escape on the main menu ends the run instead of loading a
			// scene.
			Assert.Equal(to != null, Host.Running);
			if (to != null) Assert.Equal(to, Host.SceneName);
		}
	}
}
