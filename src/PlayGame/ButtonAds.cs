/*
 * Runs the "get coin" button that pays coins for watching an ad. Start loads the on/off sprites
 * and, if ad setup is not finished, starts it with a 10-second wait. Update polls the flags
 * AdsController sets: a reward adds coins to GameManager and starts a cooldown, and errors show a
 * message box. Update also shows the remaining cooldown or setup countdown on the button and
 * enables it only when no countdown is running, no request is pending and setup is complete.
 * GetCoin plays a loaded ad or requests one, and the remaining cooldown is saved when the object
 * is destroyed or the app quits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.PlayGame
{
    public class ButtonAds : MonoBehaviour
    {
        public static ButtonAds Instance;
        /// <summary>
        /// Static flag set by GetCoin when an ad is requested and cleared on a reward or a request
        /// error; while it is true, Update never re-enables the button.
        /// </summary>
        public static bool IsClickGetCoin;
        [SerializeField] private Button _getCoinButton;
        private GameManager _gameManager;
        private GameController _gameController;
        private AdsController _adsController;
        private Text _timeCountText;
        private Sprite _iconOnGetCoin;
        private Sprite _iconOffGetCoin;

        /// <summary>
        /// Seconds left of the ad-setup wait; Update counts it down and, while it is positive,
        /// shows it on the button instead of enabling it.
        /// </summary>
        private float _timeConfigAds;

        // Use this for initialization
        void Start()
        {
            if (_gameManager == null)
                _gameManager = GameManager.Instance;
            if (_gameController == null)
                _gameController = GameController.Instance;
            // _adsController is filled by MakeInstance in Awake, which Unity runs before Start, so
            // it can already be checked here.
            if (_adsController != null && !_adsController.IsConfigurationCompleted)
            {
                _adsController.ConfigAdcolony();
                _timeConfigAds = 10f;
            }

            _iconOffGetCoin = Resources.Load<Sprite>(ConstantProject.SpriteOffGetCoinButtonPath);
            _iconOnGetCoin = Resources.Load<Sprite>(ConstantProject.SpriteOnGetCoinButtonPath);
            _timeCountText = _getCoinButton.GetComponentInChildren<Text>();

            // The button always starts disabled; only Update turns it on once its conditions hold.
            DisableButton();
        }

        // Update is called once per frame
        void Update()
        {
            if (_timeConfigAds > 0)
            {
                _timeConfigAds -= Time.deltaTime;
            }

            // The flag is cleared first, so each reward the ad controller reports is added exactly
            // once.
            if (_adsController.IsReward)
            {
                _adsController.IsReward = false;
                IsClickGetCoin = false;

                DisableButton();

                _gameManager.LoadSound(ConstantProject.PathSoundCashReward);
                _gameManager.Coin = _adsController.Reward + _gameManager.Coin;
                _gameManager.SetCoin(_gameManager.Coin);

                _gameController.CoinValueText.text = _gameManager.Coin.ToString();

                // Setting the cooldown makes the next block show the countdown and keep the button
                // off until the value drops to zero.
                _gameManager.TimeCurrentGetCoin = ConstantProject.TimeGetCoinFloat;
            }

            if (_adsController.IsFailedWithZone)
            {
                _gameController.ShowMessagebox(string.Format("{0}Zone Failed,\n Please Contact the developer !", _adsController.ZoneIdRequest));
                _adsController.IsFailedWithZone = false;
            }
            if (_adsController.IsErrorRequest)
            {
                _gameController.ShowMessagebox("Request Interstitial Failed,\n Please Click button get coin again !");
                _adsController.IsErrorRequest = false;
                // Clearing the pending-click flag lets Update enable the button again, so the
                // player can retry.
                IsClickGetCoin = false;
            }

            if (_gameManager.TimeCurrentGetCoin > 0.0f)
            {
                // The countdown is truncated to whole seconds, so 4.7 remaining shows as "4".
                _timeCountText.text = ((int)_gameManager.TimeCurrentGetCoin).ToString();
                DisableButton();
            }
            else if (_gameManager.TimeCurrentGetCoin <= 0)
            {
                _timeCountText.text = string.Empty;

                // A requested ad is still pending, so the button stays as GetCoin left it:
                // disabled.
                if (IsClickGetCoin)
                    return;

                if (_timeConfigAds > 0)
                {
                    // During the setup wait the button shows that countdown, for example 9.3
                    // seconds shows "9".
                    _timeCountText.text = ((int)_timeConfigAds).ToString();
                    return;
                }

                if (_adsController.IsConfigurationCompleted)
                {
                    EnableButton();
                }
            }
        }

        void Awake()
        {
            MakeInstance();
        }

        /// <summary>
        /// Keeps the first ButtonAds as Instance; a later copy destroys its own GameObject.
        /// </summary>
        void MakeInstance()
        {
            if (Instance != null)
                Destroy(gameObject);
            if (Instance == null)
            {
                Instance = this;
                if (_adsController == null)
                    _adsController = AdsController.Instance;
                if (_gameController == null)
                    _gameController = GameController.Instance;
            }
        }

        private void DisableButton()
        {
            _getCoinButton.image.sprite = _iconOffGetCoin;
            // Turning off the Button component stops clicks, and the sprite swap shows the off
            // state.
            _getCoinButton.enabled = false;
        }
        private void EnableButton()
        {
            _getCoinButton.image.sprite = _iconOnGetCoin;
            _timeCountText.text = string.Empty;
            _getCoinButton.enabled = true;
        }
        /// <summary>
        /// A loaded ad plays at once; if a request is in flight the player is asked to wait;
        /// otherwise a new request starts, the button is disabled and IsClickGetCoin holds it off
        /// until Update sees a result.
        /// </summary>
        public void GetCoin()
        {
            if (_adsController.Ad != null)
            {
                _adsController.PlayAd();
            }
            else if (_adsController.IsRequestingAds)
            {
                _gameController.ShowMessagebox("Please wait ads");
                return;
            }
            else
            {
                if (_adsController == null)
                {
                    _gameController.ShowMessagebox("Ads Null");
                    return;
                }
                _adsController.RequestAd();
                DisableButton();
                IsClickGetCoin = true;
            }
        }

        private void OnDestroy()
        {
            // Saves the remaining cooldown so it still applies when the scene is entered again.
            _gameManager.SetTimeGetCoin(_gameManager.TimeCurrentGetCoin);
        }

        private void OnApplicationQuit()
        {
            _gameManager.SetTimeGetCoin(_gameManager.TimeCurrentGetCoin);
        }
    }
}
