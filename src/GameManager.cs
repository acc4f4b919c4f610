/*
 * Keeps one persistent GameManager that owns round state and the coin-reward countdown. It also
 * does every PlayerPrefs read and write for coins, high score, unlocked level, volumes and the
 * countdown. Awake seeds default saved values on the first run and registers the singleton, and
 * Start then loads the coins, the remaining countdown and the volumes. Update handles Escape by
 * loading the previous scene and ticks the countdown toward zero. OnDestroy and OnApplicationQuit
 * save what is left, so the wait carries over restarts.
 */
using Assets.Scripts.SoundsGame;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts
{
	public class GameManager : MonoBehaviour
	{
		public static GameManager Instance = null;

		public SoundGame SoundControler;
		public MusicGame MusicControler;
		public int Coin;
		public float TimeCurrentGetCoin;
		public int CountAnswerTrue;
		public int CountAnswerFalse;
		/// <summary>
		/// Scene controllers such as FinishGameController set this, and the Escape handling in
		/// Update reads it.
		/// </summary>
		public string CurrentScene = ScenesManager.MainScene;
		public int TotalQuestion;
		public int Score;
		public float TimeQuestion;
		public int Level;
		public int Factor;

		private void Start()
		{
			if (SoundControler == null)
				SoundControler = SoundGame.Instance;

			if (MusicControler == null)
				MusicControler = MusicGame.Instance;

			// Read from PlayerPrefs here, after Awake has seeded the defaults on a first run.
			Coin = GetCoin();
			TimeCurrentGetCoin = GetTimeGetCoin();
			MusicControler.AudioSource.volume = GetVolumeMusic();
			SoundControler.AudioSource.volume = GetVolumeSound();
			TimeQuestion = ConstantProject.TimeQuestion;
			TotalQuestion = 0;
			// Level starts at 1 on every launch. The unlocked level is kept separately in
			// PlayerPrefs under LevelCurrent.
			Level = 1;
			Factor = 8;
		}

		private void Update()
		{
			//When click esc back scene prev
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// The checks run in this order so the scene name a branch writes is never tested
				// by a later branch. Reordering them could act twice on one key press: if the Main
				// check came after the Level check, Level would go to Main and then quit.
				if (CurrentScene == ScenesManager.MainScene)
					Application.Quit();

				if (CurrentScene == ScenesManager.LevelScene)
				{
					CurrentScene = ScenesManager.MainScene;
					SceneManager.LoadScene(ScenesManager.MainScene);
				}

				if (CurrentScene == ScenesManager.PlayGameScene)
				{
					CurrentScene = ScenesManager.LevelScene;
					SceneManager.LoadScene(ScenesManager.LevelScene);
				}

				if (CurrentScene == ScenesManager.FinishGameScene)
				{
					CurrentScene = ScenesManager.LevelScene;
					SceneManager.LoadScene(ScenesManager.LevelScene);
				}

				if (CurrentScene == ScenesManager.OptionScene)
				{
					CurrentScene = ScenesManager.MainScene;
					SceneManager.LoadScene(ScenesManager.MainScene);
				}
			}

			//time to add coin for player
			if (TimeCurrentGetCoin <= 0)
			{
				// Clamped so a frame that overshoots, e.g. 0.01 minus 0.016, saves 0 instead of a
				// negative time.
				TimeCurrentGetCoin = 0f;
				return;
			}

			// Counts down in seconds of frame time, so the countdown advances only while the game
			// runs.
			TimeCurrentGetCoin -= Time.deltaTime;
		}

		private void Awake()
		{
			MakeInstance();
		}

		private void MakeInstance()
		{
			// A later copy, e.g. one in a reloaded scene, destroys its own GameObject and keeps
			// the first, which DontDestroyOnLoad carries across scene loads.
			if (Instance != null)
				Destroy(gameObject);

			if (Instance != null) return;
			// Runs before Instance is set, so saved defaults exist before any Start reads them.
			IsGameStartedForTheFirstTime();
			Instance = this;
			SoundControler = SoundGame.Instance;
			MusicControler = MusicGame.Instance;
			DontDestroyOnLoad(Instance);
		}

		/// <summary>
		/// This function use to run firt time when user start playing a game 
		/// Or Reset game
		/// </summary>
		private static void IsGameStartedForTheFirstTime()
		{
			// The marker key is written in the same batch, so the defaults are written only on the
			// first launch or after PlayerPrefs is cleared.
			if (!PlayerPrefs.HasKey("IsGameStartedForTheFirstTime"))
			{
				PlayerPrefs.SetInt(ConstantProject.Coin, 0);
				PlayerPrefs.SetInt(ConstantProject.HighScore, 0);
				PlayerPrefs.SetInt(ConstantProject.LevelCurrent, 1);
				PlayerPrefs.SetFloat(ConstantProject.VolumeMusic, 0.25f);
				PlayerPrefs.SetFloat(ConstantProject.VolumeSound, 1.0f);
				PlayerPrefs.SetInt(ConstantProject.TimeGetCoin, 0);
				PlayerPrefs.SetInt("IsGameStartedForTheFirstTime", 0);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Getter value in component: PlayerPref
		/// </summary>
		/// <returns>value in component: PlayerPref</returns>
		public int GetCoin()
		{
			// PlayerPrefs.GetInt returns 0 for a missing key.
			return PlayerPrefs.GetInt(ConstantProject.Coin);
		}
		//Getter High Score
		public int GetHighScore()
		{
			return PlayerPrefs.GetInt(ConstantProject.HighScore);
		}


		//Getter Level current of player
		public int GetLevel()
		{
			return PlayerPrefs.GetInt(ConstantProject.LevelCurrent);
		}

		//Getter value Sound
		public float GetVolumeSound()
		{
			return PlayerPrefs.GetFloat(ConstantProject.VolumeSound);
		}

		//Getter value Music
		public float GetVolumeMusic()
		{
			return PlayerPrefs.GetFloat(ConstantProject.VolumeMusic);
		}

		//Getter value TimeGetCoin
		public float GetTimeGetCoin()
		{
			return PlayerPrefs.GetFloat(ConstantProject.TimeGetCoin);
		}

		/// <summary>
		/// Setter value to file playerpref
		/// </summary>
		/// <param name="coin"></param>
		public void SetCoin(int coin)
		{
			// Each setter calls Save so the value is written to storage at once instead of only on
			// a clean exit.
			PlayerPrefs.SetInt(ConstantProject.Coin, coin);
			PlayerPrefs.Save();
		}

		//Setter value to fild HighScore
		public void SetHighScore(int highScore)
		{
			PlayerPrefs.SetInt(ConstantProject.HighScore, highScore);
			PlayerPrefs.Save();
		}

		//Setter Level to playerprefs
		public void SetLevel(int level)
		{
			PlayerPrefs.SetInt(ConstantProject.LevelCurrent, level);
			PlayerPrefs.Save();
		}

		//Setter Value to VolumeSound
		public void SetVolumeSound(float volumeSound)
		{
			PlayerPrefs.SetFloat(ConstantProject.VolumeSound, volumeSound);
			PlayerPrefs.Save();
		}

		//Setter Value to Volume Music
		public void SetVolumeMusic(float volumeMusic)
		{
			PlayerPrefs.SetFloat(ConstantProject.VolumeMusic, volumeMusic);
			PlayerPrefs.Save();
		}

		//Setter time current to get coin
		public void SetTimeGetCoin(float time)
		{
			PlayerPrefs.SetFloat(ConstantProject.TimeGetCoin, time);
			PlayerPrefs.Save();
		}

		//Load sound by filepath
		public void LoadSound(string filePath)
		{
			// Play restarts the shared SoundGame AudioSource with the new clip, so a sound started
			// earlier through it is cut off.
			SoundControler.AudioSource.clip = Resources.Load<AudioClip>(filePath);
			SoundControler.AudioSource.Play();
		}

		//Save scortime when the kept GameManager is destroyed as the game exits; a destroyed copy saves nothing
		private void OnDestroy()
		{
			if (Instance == this)
				SetTimeGetCoin(TimeCurrentGetCoin);
		}

		//Save scortime when app is quit or click button power off
		private void OnApplicationQuit()
		{
			SetTimeGetCoin(TimeCurrentGetCoin);
		}
	}
}
