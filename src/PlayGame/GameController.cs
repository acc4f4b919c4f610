/*
 * Runs one quiz round. Start resets the score counters, draws Level × Factor questions from the
 * image pool, shows the pass requirement and loads the first question. Play goes
 * SelectAnswerButton, then an optional paid hint with HitClickButton, then AgreeClickButton, which
 * scores the answer, sets StatusAnswer and enables Next after 0.85 seconds. NextClickButton then
 * loads the next question, or, when none remain, writes the results to GameManager and opens the
 * finish scene. The public static status and index fields are what ButtonEffects reads to colour
 * the buttons. Update runs the per-question timer, which pauses while the message box is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace Assets.Scripts.PlayGame
{
    public class GameController : MonoBehaviour
    {
        public static GameController Instance;
        private GameManager _gameManager;
        private ScenesManager _scenesManager;

        /// <summary>
        /// Starts as an empty Question used only to call GetQuestions; LoadQuestion then replaces
        /// it with the current question.
        /// </summary>
        private Question _questionLoad = new Question();
        private readonly Random _random = new Random();
        private float _timeAnswer;

        public List<Button> GroupQuestionButtons;

        public static bool StatusHitAnswer;
        /// <summary>
        /// 0 = not yet answered, 1 = answered correctly, 2 = answered wrongly; ButtonEffects
        /// chooses its effect from this value.
        /// </summary>
        public static int StatusAnswer;
        public static int IndexHitAnswer;
        public static int IndexAnswerTrue;
        /// <summary>
        /// Index into GroupQuestionButtons of the chosen button, or -1 when none is chosen.
        /// </summary>
        public static int IndexButtonSelected;

        /// <summary>
        /// Number of questions in this round, set in MakeQuestion to Level × Factor.
        /// </summary>
        public int TotalAnswer;

        private int _countAnwserCorrect;
        private int _countAnswerIncorrect;
        private int _countAnswer;
        private string _contentButtonSelected;
        private bool _isShowPanelMessagebox;


        [SerializeField] public Text CoinValueText;
        [SerializeField] private Text _levelCurrentText;
        [SerializeField] private Text _countAnswerText;
        [SerializeField] private Text _timeAnswerText;
        [SerializeField] private Text _messengerPassText;

        [SerializeField] private Button _hitButton;
        [SerializeField] private Button _agreeButton;
        [SerializeField] private Button _nextButton;

        [SerializeField] private GameObject _panelMessagebox;
        [SerializeField] private Text _contentMessagebox;

        [SerializeField] private Image _showImage;
        [SerializeField] private Image _processbarImage;

        private List<Question> _listquestion;

        // Use this for initialization
        void Start()
        {
            _gameManager.Score = 0;
            _gameManager.CountAnswerFalse = _countAnswerIncorrect = 0;
            _gameManager.CountAnswerTrue = _countAnwserCorrect = 0;

            CoinValueText.text = _gameManager.Coin.ToString();
            // The verbatim @ prefix has no effect here because the literal contains no escapes.
            _levelCurrentText.text = @"Level: " + _gameManager.Level;

            MakeQuestion();
            HidePanelMessagebox();
            _timeAnswer = _gameManager.TimeQuestion;

            // The non-short-circuit | still gives a plain OR. Levels 1–5 allow 4 misses and levels
            // 6–10 allow 6; for example, if Factor were 5, level 3 would show "You need correct:
            // 11/15".
            if (_gameManager.Level == 1 | _gameManager.Level == 2 | _gameManager.Level == 3 | _gameManager.Level == 4 | _gameManager.Level == 5)
            {
                _messengerPassText.text = string.Format("You need correct: {0}/{1}", _gameManager.Level * _gameManager.Factor - 4, _gameManager.Level * _gameManager.Factor);
            }
            if (_gameManager.Level == 6 | _gameManager.Level == 7 | _gameManager.Level == 8 | _gameManager.Level == 9 | _gameManager.Level == 10)
            {
                _messengerPassText.text = string.Format("You need correct: {0}/{1}", _gameManager.Level * _gameManager.Factor - 6, _gameManager.Level * _gameManager.Factor);
            }

            // NextClickButton loads the first question, sets the counter to 1 and sets the hit,
            // agree and next buttons for a fresh question.
            NextClickButton();
        }

        // Update is called once per frame
        void Update()
        {
            CoinValueText.text = _gameManager.Coin.ToString();
            // The countdown and progress bar stop while a message box is shown, so time spent
            // reading a message is not lost.
            if (_timeAnswer > 0 && !_isShowPanelMessagebox)
            {
                _timeAnswer -= Time.deltaTime;
                _timeAnswerText.text = ((int)_timeAnswer).ToString();
                // The bar loses 1/29 of its width per second, so a full bar empties after 29
                // seconds of unpaused play whatever TimeQuestion is.
                _processbarImage.fillAmount -= Time.deltaTime / 29.0f;
            }

            if (_timeAnswer <= 0)
            {
                // Clamps the timer so a frame that overshoots zero leaves it at exactly 0.
                _timeAnswer = 0;
                _timeAnswerText.text = string.Empty;
            }
        }

        void Awake()
        {
            MakeInstance();
        }

        /// <summary>
        /// Keeps the first GameController as Instance and takes the GameManager and ScenesManager
        /// instances; a later copy destroys its own GameObject.
        /// </summary>
        void MakeInstance()
        {
            if (Instance != null)
                Destroy(gameObject);
            if (Instance == null)
            {
                Instance = this;
                _gameManager = GameManager.Instance;
                _scenesManager = ScenesManager.Instance;
            }
           
        }

        private void MakeQuestion()
        {
            // Builds one question per sprite in the image folder, each with 5 answer options.
            var questionPool = _questionLoad.GetQuestions(ConstantProject.FilePathImageShow, 5);
            TotalAnswer = _gameManager.Level * _gameManager.Factor;
            _listquestion = new List<Question>();
            for (var i = 0; i < TotalAnswer; i++)
            {
                // Each chosen question is removed from the pool, so a round has no repeats; if the
                // pool holds fewer than TotalAnswer questions, Next(0) returns 0 and indexing the
                // empty list throws.
                var question = questionPool[_random.Next(questionPool.Count)];
                _listquestion.Add(question);
                questionPool.Remove(question);
            }
        }
        private void LoadQuestion()
        {
            StatusHitAnswer = false;
            // Takes a random remaining question and removes it, so each drawn question is shown
            // once and the list's count tells NextClickButton when the round ends.
            _questionLoad = _listquestion[_random.Next(_listquestion.Count)];
            // The shuffle empties the list it is given, so the shuffled list must be stored back
            // on the question.
            _questionLoad.ListContent = _questionLoad.ChangeTheOrderOfAnswers(_questionLoad.ListContent);
            _listquestion.Remove(_questionLoad);
            foreach (var button in GroupQuestionButtons)
            {
                // Button i shows answer i, so an index in ListContent is also a button index;
                // IndexHitAnswer and IndexAnswerTrue depend on this.
                button.GetComponentInChildren<Text>().text = _questionLoad.ListContent[GroupQuestionButtons.IndexOf(button)].Key;
            }
            _showImage.sprite = _questionLoad.LoadSpriteFromImage(ConstantProject.FilePathImageShow + _questionLoad.NameSprite);

            IndexButtonSelected = -1;
            StatusAnswer = 0;
            EnableAllQuestionButton();
            _timeAnswer = _gameManager.TimeQuestion;
        }

        public void SelectAnswerButton(Button button)
        {
            IndexButtonSelected = GroupQuestionButtons.IndexOf(button);
            // The button's text is stored because AgreeClickButton finds the answer by matching
            // this text against the answer keys.
            _contentButtonSelected = button.GetComponentInChildren<Text>().text;
            // Resetting every button to the default colours clears the previous selection's blink
            // before ButtonEffects paints the newly chosen button.
            EnableAllQuestionButton();
        }

        /// <summary>
        /// Only works before the answer is submitted. It needs Coin − AbsCoinHit ≥ 0, takes the
        /// fee, stores the correct answer's button index and sets StatusHitAnswer so ButtonEffects
        /// blinks that button; the hit button is then disabled for this question.
        /// </summary>
        public void HitClickButton()
        {          
            if (StatusAnswer == 0)
            {
                // For example, with 3 coins and a hit costing 5 the result is −2, so only the
                // message is shown and nothing is spent.
                if (_gameManager.Coin - ConstantProject.AbsCoinHit < 0)
                {
                    ShowMessagebox("You do not have enough gold to use the hit.\nPlease Click button get coin");
                    return;
                }

                _gameManager.LoadSound(ConstantProject.PathSoundHit);

                // giam coin khi su dung hit thanh cong
                _gameManager.Coin -= ConstantProject.AbsCoinHit;
                _gameManager.SetCoin(_gameManager.Coin);

                CoinValueText.text = _gameManager.Coin.ToString();

                var answerTrue = _questionLoad.ListContent.SingleOrDefault(i => i.Value == true);
                IndexHitAnswer = _questionLoad.ListContent.IndexOf(answerTrue);
                StatusHitAnswer = true;

                DisableButton(_hitButton);
            }
            else
            {
                ShowMessagebox("You have answered, please click close button, and then click next button !");
            }
        }

        public void AgreeClickButton()
        {
            if (IndexButtonSelected == -1)
            {
                ShowMessagebox("Please click the close button and select an answer.");
                return;
            }

            // SingleOrDefault gives the default pair (null key, false) when no answer has the
            // selected text, and the Equals check below skips scoring in that case.
            var content = _questionLoad.ListContent.SingleOrDefault(i => i.Key == _contentButtonSelected);

            if (!Equals(content, new KeyValuePair<string, bool>()))
            {
                if (content.Value)
                {
                    _gameManager.Score++;
                    _countAnwserCorrect++;
                    // The bonus depends on time left: strictly between 20 and 30 gives 3, between
                    // 10 and 20 gives 2, between 0 and 10 gives 1. The bounds are strict, so
                    // exactly 20.0 or 10.0 gives no bonus, and neither does 30 or more.
                    if (_timeAnswer < 30f & _timeAnswer > 20f)
                    {
                        _gameManager.Coin += 3;
                    }
                    if (_timeAnswer < 20f & _timeAnswer > 10f)
                    {
                        _gameManager.Coin += 2;
                    }
                    if (_timeAnswer < 10f & _timeAnswer > 0f)
                    {
                        ++_gameManager.Coin;
                    }
                    // The check uses <=, so a score equal to the stored high score is saved again.
                    if (_gameManager.GetHighScore() <= _gameManager.Score)
                    {
                        _gameManager.SetHighScore(_gameManager.Score);
                    }
                    _gameManager.LoadSound(ConstantProject.PathSoundCorrect);
                    _gameManager.SetCoin(_gameManager.Coin);
                    CoinValueText.text = _gameManager.Coin.ToString();

                    StatusAnswer = 1;
                }
                else
                {
                    _gameManager.LoadSound(ConstantProject.PathSoundInCorrect);
                    _countAnswerIncorrect++;

                    StatusAnswer = 2;

                    var answerTrue = _questionLoad.ListContent.SingleOrDefault(i => i.Value == true);

                    // Stores which button holds the correct answer so ButtonEffects can highlight
                    // it after a wrong pick.
                    IndexAnswerTrue = _questionLoad.ListContent.IndexOf(answerTrue);
                }
            }
            // Hit and agree are disabled even if no matching answer was found, so the question can
            // only move on through Next.
            DisableButton(_hitButton);
            DisableButton(_agreeButton);

            // Next becomes clickable 0.85 seconds later, through a coroutine on this component.
            Wait(0.85f, () => { EnableButton(_nextButton); });
        }

        public void NextClickButton()
        {
            // With no questions left, the counts are copied to GameManager for the finish scene
            // and that scene is loaded instead of a new question.
            if (_listquestion.Count == 0)
            {
                _gameManager.CountAnswerFalse = _countAnswerIncorrect;
                _gameManager.CountAnswerTrue = _countAnwserCorrect;
                _gameManager.TotalQuestion = TotalAnswer;
                _scenesManager.FinishMenu();
                return;
            }
            LoadQuestion();
            _countAnswer++;
            StatusAnswer = 0;
            IndexButtonSelected = -1;
            IndexHitAnswer = -1;
            _processbarImage.fillAmount = 1;
            // The counter goes up before it is shown, so the first question reads "1/" followed by
            // the total, for example "1/10".
            _countAnswerText.text = _countAnswer + "/" + TotalAnswer;
            _timeAnswer = _gameManager.TimeQuestion;
            EnableButton(_hitButton);
            EnableButton(_agreeButton);
            DisableButton(_nextButton);
        }

        /// <summary>
        /// Static so that ButtonEffects can re-enable a button without holding an instance; it
        /// resets every ColorBlock colour, which clears any effect colours.
        /// </summary>
        public static void EnableButton(Button button)
        {
            var colors = button.colors;
            colors.normalColor = new Color32(0, 0, 0, 255);
            colors.highlightedColor = new Color32(100, 150, 220, 255);
            colors.pressedColor = new Color32(79, 79, 79, 255);
            colors.disabledColor = new Color32(120, 120, 120, 255);
            colors.colorMultiplier = 1f;
            button.image.color = new Color32(255, 255, 255, 255);
            button.colors = colors;
            button.enabled = true;
        }

        public void DisableButton(Button button)
        {
            var colors = button.colors;
            colors.disabledColor = new Color32(120, 120, 120, 255);
            // The grey image tint shows the off state, and enabled = false stops clicks.
            button.image.color = new Color32(89, 89, 89, 255);
            button.colors = colors;
            button.enabled = false;
        }

        private void DisableAllQuestionButton()
        {
            foreach (var button in GroupQuestionButtons)
            {
                DisableButton(button);
            }
        }

        private void EnableAllQuestionButton()
        {
            foreach (var button in GroupQuestionButtons)
            {
                EnableButton(button);
            }
        }

        public void HidePanelMessagebox()
        {
            _panelMessagebox.SetActive(false);
            _isShowPanelMessagebox = false;
        }
        /// <summary>
        /// Opening the box also pauses the answer timer in Update until HidePanelMessagebox clears
        /// the flag.
        /// </summary>
        public void ShowMessagebox(string content)
        {
            _contentMessagebox.text = content;
            _panelMessagebox.SetActive(true);
            _isShowPanelMessagebox = true;
        }

        public void Wait(float seconds, Action action)
        {
            StartCoroutine(_wait(seconds, action));
        }

        /// <summary>
        /// The callback runs after the delay on the main thread; if this component's GameObject is
        /// destroyed or deactivated first, Unity stops the coroutine and the callback never runs.
        /// </summary>
        private IEnumerator _wait(float time, Action callback)
        {
            yield return new WaitForSeconds(time);
            callback.Invoke();
        }
    }
}
