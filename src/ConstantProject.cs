/*
 * Holds static settings shared across the game: AdColony ids and targeting metadata, PlayerPrefs
 * key names, Resources paths for images and sounds, and UI text prefixes. GameManager reads and
 * writes saved values through the key names here. AdsController copies ZoneList once at startup,
 * so changes to the array after that do not reach its zone picks.
 */
using System.Collections.Generic;
using AdColony;
using UnityEngine;

namespace Assets.Scripts
{
	public class ConstantProject : MonoBehaviour
	{
		//Id config Adcoloy
		public static string UserId = "quizplayer@example.com";
		public static string AppId = "YOUR_ADCOLONY_APP_ID";
		/// <summary>
		/// AdsController passes the whole array to Ads.Configure and picks one entry at random for
		/// each request.
		/// </summary>
		public static string[] ZoneList = {
			"YOUR_ADCOLONY_ZONE_ID_1",
			"YOUR_ADCOLONY_ZONE_ID_2",
			"YOUR_ADCOLONY_ZONE_ID_3",
			"YOUR_ADCOLONY_ZONE_ID_4",
			"YOUR_ADCOLONY_ZONE_ID_5",
			"YOUR_ADCOLONY_ZONE_ID_6",
			"YOUR_ADCOLONY_ZONE_ID_7",
			"YOUR_ADCOLONY_ZONE_ID_8"
		};

		/// <summary>
		/// Readonly only stops the field from being reassigned, and the object's properties can
		/// still change. ConfigAdcolony sends it with the app options.
		/// </summary>
		public static readonly UserMetadata Metadata = new UserMetadata
		{
			Age = 32,
			Gender = "Male",
			Interests = new List<string> { "gaming", "QuizGame" },
			ZipCode = "700000",
			MaritalStatus = "Married",
			EducationLevel = "Bachelors"
		};

		//value for playerprefs
		public static string HighScore = "Highscore";
		/// <summary>
		/// These are PlayerPrefs key names. Renaming one leaves values saved under the old key
		/// unread, and PlayerPrefs.GetInt then returns 0 for the new key.
		/// </summary>
		public static string Coin = "Coin";
		public static int AbsCoinHit = 30;
		public static string VolumeMusic = "VolumeMusic";
		public static string VolumeSound = "VolumeSound";
		public static string LevelCurrent = "LevelCurrent";

		//value for playerprefs
		public static string TimeGetCoin = "TimeGetCoin";

		//File path store image for programme show without resource
		public static string FilePathImageShow = "Images/Show/";

		//Time question
		public static float TimeQuestion = 30f;

		public static float TimeGetCoinFloat = 360f;

		//Path show image
		public static string ObjectGetButtonPath = "Images/Icons/IconGold";
		public static string SpriteOffGetCoinButtonPath = "Images/Icons/IconGoldOff";
		public static string SpriteOnGetCoinButtonPath = "Images/Icons/IconGoldOn";

		// Img of Level button
		public static string ObjectLevelPath = "Images/Button/ButtonLevel";
		/// <summary>
		/// Unlike the paths above, these two are bare names with no folder part.
		/// </summary>
		public static string SpriteOffLevelButtonPath = "ButtonLevelOff";
		public static string SpriteOnLevelButtonPath = "ButtonLevelOn";

		//Sound Game
		public static string PathSoundLv01 = "Sounds/PassLevel/level_complete_01";
		/// <summary>
		/// The sound paths are relative to a Resources folder and carry no file extension, because
		/// GameManager.LoadSound passes them to Resources.Load. FinishGameController picks one of
		/// the ten level sounds by level number.
		/// </summary>
		public static string PathSoundLv02 = "Sounds/PassLevel/level_complete_02";
		public static string PathSoundLv03 = "Sounds/PassLevel/level_complete_03";
		public static string PathSoundLv04 = "Sounds/PassLevel/level_complete_04";
		public static string PathSoundLv05 = "Sounds/PassLevel/level_complete_05";
		public static string PathSoundLv06 = "Sounds/PassLevel/level_complete_06";
		public static string PathSoundLv07 = "Sounds/PassLevel/level_complete_07";
		public static string PathSoundLv08 = "Sounds/PassLevel/level_complete_08";
		public static string PathSoundLv09 = "Sounds/PassLevel/level_complete_09";
		public static string PathSoundLv10 = "Sounds/PassLevel/level_complete_10";
		public static string PathSoundLose = "Sounds/PassLevel/Jingle_Lose";
		public static string PathSoundCashReward = "Sounds/PassLevel/CashReward";
		public static string PathSoundNotification = "Sounds/PassLevel/notification";
		public static string PathSoundClick = "Sounds/Click/Click";
		public static string PathSoundCorrect = "Sounds/Say/says_correct";
		public static string PathSoundInCorrect = "Sounds/Say/says_incorrect";
		public static string PathSoundHit = "Sounds/Say/says_thats_a_hit";
		public static string PathSoundLetsGo = "Sounds/Say/says_lets_go";
		/// <summary>
		/// FinishGameController appends the level number, so level 3 shows Congratulations on
		/// passing Level 3.
		/// </summary>
		public static string CongratulationsLevel = "Congratulations on passing Level ";
		/// <summary>
		/// The embedded \n puts the level label on a second line of the Text.
		/// </summary>
		public static string UnfortunatelyLevel = "Unfortunately! \n You are not pass level: ";
	}
}
