/*
 * Stand-in for the AdColony SDK (not the SDK): the calls and events AdsController uses. Every
 * answer comes on a later frame, as the SDK's do. A shown ad writes the line "ad: ZONEID" and
 * grants 20 coins; with ADS_NO_FILL=1 in the environment no request is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdColony
{
	public class UserMetadata
	{
		public int Age;
		public string Gender;
		public List<string> Interests;
		public string ZipCode;
		public string MaritalStatus;
		public string EducationLevel;
	}

	public class AppOptions
	{
		public string UserId;
		public bool MultiWindowEnabled;
		public bool TestModeEnabled;
		public AdOrientationType AdOrientation;
		public bool DisableLogging;
		public UserMetadata Metadata;
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class Zone
	{
		public string ZoneId;
	}

	public class InterstitialAd
	{
		public string ZoneId;
	}

	public static class Ads
	{
		/// <summary>Delivers the SDK's answers in the frame after they were queued.</summary>
		private class Answers : MonoBehaviour
		{
			public readonly Queue<Action> Queue = new Queue<Action>();

			private void Update()
			{
				for (var count = Queue.Count; count > 0; count--) Queue.Dequeue()();
			}
		}

		private static Answers _answers;

		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<string> OnRequestInterstitialFailedWithZone;
		public static event Action OnRequestInterstitialFailed;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
#pragma warning disable CS0067 // subscribed by AdsController, never raised here
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<InterstitialAd, string, AdsIAPEngagementType> OnIAPOpportunity;
		public static event Action<string, bool, string, int> OnRewardGranted;
		public static event Action<string, string> OnCustomMessageReceived;
#pragma warning restore CS0067

		private static void Later(Action answer)
		{
			if (_answers == null)
			{
				var gameObject = new GameObject("AdColony");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				_answers = gameObject.AddComponent<Answers>();
			}
			_answers.Queue.Enqueue(answer);
		}

		/// <summary>
		/// The options are dropped here, whereas the SDK applies them to later requests.
		/// </summary>
		public static void SetAppOptions(AppOptions options)
		{
		}

		/// <summary>
		/// The app id and options are ignored, and every zone id given comes back configured, with
		/// none of the network call the SDK makes.
		/// </summary>
		public static void Configure(string appId, AppOptions options, params string[] zoneIds)
		{
			var zones = zoneIds.Select(zoneId => new Zone { ZoneId = zoneId }).ToList();
			Later(() => OnConfigurationCompleted?.Invoke(zones));
		}

		/// <summary>
		/// The AdOptions are ignored, so no pre-popup or post-popup shows, as the SDK can show.
		/// </summary>
		public static void RequestInterstitialAd(string zoneId, AdOptions options)
		{
			if (Environment.GetEnvironmentVariable("ADS_NO_FILL") == "1")
				Later(() =>
				{
					OnRequestInterstitialFailedWithZone?.Invoke(zoneId);
					OnRequestInterstitialFailed?.Invoke();
				});
			else
				Later(() => OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId }));
		}

		public static void ShowAd(InterstitialAd ad)
		{
			Console.WriteLine("ad: " + ad.ZoneId);
			Later(() =>
			{
				OnOpened?.Invoke(ad);
				OnRewardGranted?.Invoke(ad.ZoneId, true, "coins", 20);
				OnClosed?.Invoke(ad);
			});
		}
	}
}
