/*
 * Wraps the AdColony SDK in one persistent object that requests an interstitial from a randomly
 * picked zone and shows it as soon as it loads. The calls run in this order: ConfigAdcolony, then
 * the configuration callback, then RequestAd, then the SDK's request callback storing Ad, after
 * which Update calls PlayAd on the next frame. The public Is* flags, Reward and the message fields
 * are the state other scripts poll. SDK callbacks set them, and RequestAd clears them all before
 * each new request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AdColony;
using Assets.Scripts.PlayGame;

namespace Assets.Scripts
{
	public class AdsController : MonoBehaviour
	{
		public static AdsController Instance;

		public InterstitialAd Ad = null;
		private int _indexZoneId;
		public bool IsPlayAd;
		public bool IsPlayingAd;
		public bool IsOpenAds;
		public bool IsOpeningAds;
		public bool IsConfigurationCompleted;
		public bool IsConfigurationing;
		public bool IsAdAvailable;
		public bool IsErrorRequest;
		public int Reward;
		public bool IsReward;
		public bool IsFailedWithZone;
		public bool IsRequestingAds;
		/// <summary>
		/// Seconds left before PlayGame.ButtonAds.IsClickGetCoin is reset to false. PlayAd sets it
		/// to 6 and Update counts it down by frame time.
		/// </summary>
		private float _currencyPopupTimer;
		/// <summary>
		/// A copy of ZoneList taken once when the type loads, so _indexZoneId from RequestAd
		/// indexes the zones in the same order as the array.
		/// </summary>
		private static readonly List<string> Zones = ConstantProject.ZoneList.ToList();
		private readonly System.Random _random = new System.Random();

		public string ZoneIdRequest = string.Empty;
		public string TypeMessage = string.Empty;
		public string ContentMessage = string.Empty;

		private void Update()
		{
			if(_currencyPopupTimer > 0)
			{
				_currencyPopupTimer -= Time.deltaTime;

				// Fires only on the frame the countdown crosses zero, e.g. 0.01 left minus a 0.016
				// frame gives -0.006.
				if (_currencyPopupTimer <= 0)
					ButtonAds.IsClickGetCoin = false;
			}

			// Shows the loaded ad on the first frame after it arrives. PlayAd clears
			// IsAdAvailable, so this runs once per loaded ad.
			if (!IsAdAvailable || Ad == null) return;
			PlayAd();
		}

		private void Awake()
		{
			MakeInstance();
		}

		private void MakeInstance()
		{
			// A second copy, e.g. from reloading the scene that holds it, destroys its own
			// GameObject and keeps the first, which survives scene loads.
			if (Instance != null)
				Destroy(gameObject);

			if (Instance != null) return;
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}

		private void Start()
		{
			if (Instance == null)
			{
				MakeInstance();
			}

			Ads.OnConfigurationCompleted += OnAdsOnConfigurationCompleted;
			Ads.OnRequestInterstitial += OnAdsOnRequestInterstitial;
			Ads.OnRequestInterstitialFailedWithZone += OnAdsOnRequestInterstitialFailedWithZone;
			Ads.OnOpened += Ads_OnOpened;
			Ads.OnClosed += Ads_OnClosed;
			Ads.OnExpiring += Ads_OnExpiring;
			Ads.OnIAPOpportunity += Ads_OnIAPOpportunity;
			Ads.OnRewardGranted += Ads_OnRewardGranted;
			Ads.OnCustomMessageReceived += Ads_OnCustomMessageReceived;
			Ads.OnRequestInterstitialFailed += Ads_OnRequestInterstitialFailed;
		}

		public void ConfigAdcolony()
		{
			IsConfigurationing = false;
			IsConfigurationCompleted = false;

			var adColonyAppOptions = new AppOptions
			{
				UserId = ConstantProject.UserId,
				MultiWindowEnabled = true,
				TestModeEnabled = false,
				AdOrientation = AdOrientationType.AdColonyOrientationAll,
				DisableLogging = false,
				Metadata = ConstantProject.Metadata
			};

			Ads.SetAppOptions(adColonyAppOptions);

			Ads.Configure(ConstantProject.AppId, adColonyAppOptions, ConstantProject.ZoneList);

			// Configure only starts the process. IsConfigurationing stays true until
			// OnAdsOnConfigurationCompleted reports the result.
			IsConfigurationing = true;
		}

		private void OnAdsOnConfigurationCompleted(List<Zone> zone)
		{
			// No zones back counts as a failed configuration, so both flags end false.
			if (zone == null || zone.Count <= 0)
			{
				IsConfigurationCompleted = false;
				IsConfigurationing = false;
			}
			else
			{
				IsConfigurationCompleted = true;
				IsConfigurationing = false;
			}
		}

		private void OnAdsOnRequestInterstitial(InterstitialAd ad)
		{
			Ad = ad;
			IsAdAvailable = true;
			IsRequestingAds = false;
		}

		private void OnAdsOnRequestInterstitialFailedWithZone(string zoneId)
		{
			ZoneIdRequest = zoneId;
			IsFailedWithZone = true;
		}

		private void Ads_OnOpened(InterstitialAd ad)
		{
			IsOpenAds = true;
		}

		private void Ads_OnClosed(InterstitialAd ad)
		{
			IsOpeningAds = false;
			IsOpenAds = false;
		}

		private void Ads_OnExpiring(InterstitialAd ad)
		{
			Ad = null;
			IsAdAvailable = false;
			IsOpenAds = false;
			IsOpeningAds = false;
			IsPlayAd = false;
			IsPlayingAd = false;
		}

		private void Ads_OnIAPOpportunity(InterstitialAd ad, string iapProductId, AdsIAPEngagementType engagement)
		{
		}

		private void Ads_OnRewardGranted(string zoneId, bool success, string nameOptions, int amount)
		{
			IsReward = true;
			Reward = amount;

			Ad = null;
		}

		private void Ads_OnCustomMessageReceived(string type, string message)
		{
			TypeMessage = type;
			ContentMessage = message;
		}

		private void Ads_OnRequestInterstitialFailed()
		{
			IsErrorRequest = true;
			IsRequestingAds = false;
			IsAdAvailable = false;
			IsReward = false;
			Reward = 0;
		}

		public void PlayAd()
		{
			if (Ad == null) return;
			IsOpeningAds = true;
			IsPlayAd = true;
			IsPlayingAd = true;
			IsAdAvailable = false;
			IsRequestingAds = false;

			Ads.ShowAd(Ad);

			// The 6-second timer starts only if the shown ad came from the zone RequestAd last
			// picked.
			if (Ad.ZoneId == Zones[_indexZoneId])
				_currencyPopupTimer = 6f;
		}

		public void RequestAd()
		{
			// Every flag and message is reset first so pollers never see results left over from
			// the previous ad.
			TypeMessage = string.Empty;
			ContentMessage = string.Empty;
			Ad = null;

			IsPlayAd = false;
			IsPlayingAd = false;
			IsOpenAds = false;
			IsOpeningAds = false;
			IsAdAvailable = false;
			IsErrorRequest = false;
			Reward = 0;
			IsReward = false;
			IsFailedWithZone = false;
			IsRequestingAds = true;

			// Random.Next excludes its upper bound, so with eight zones the index runs from 0 to
			// 7. ZoneList must not be empty, because Next(0, 0) returns 0 and Zones[0] would then
			// throw.
			_indexZoneId = _random.Next(0, Zones.Count);
			var zoneId = Zones[_indexZoneId];

			ZoneIdRequest = zoneId;

			Ads.RequestInterstitialAd(zoneId,
				new AdOptions
				{
					ShowPrePopup = true,
					ShowPostPopup = true
				});
		}
	}
}
