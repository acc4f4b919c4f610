/*
 * Animates the colours of the answer buttons each frame from GameController's static quiz state.
 * Each effect has a static counter that moves back and forth between two bounds in fixed steps,
 * with a bool that flips direction at each bound. The counter becomes one channel of a Color32
 * written into the button's normal and highlighted colours. Update lets the hint blink run
 * alongside the selection blink while the question is unanswered; the selection blink then returns
 * early. Otherwise StatusAnswer 1 shows the correct-answer effect and 2 shows the wrong-answer
 * effect. The counters are static, so their values carry over between questions and scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.PlayGame
{
    public class ButtonEffects : MonoBehaviour
    {
        /// <summary>
        /// Singlenton
        /// </summary>
        public static ButtonEffects Instance;

        /// <summary>
        /// Controller game 
        /// </summary>
        private GameController _gameController;
        /// <summary>
        /// Points to the same list as GameController.GroupQuestionButtons, so the static indices
        /// GameController sets address these buttons directly.
        /// </summary>
        private List<Button> _buttonQuestion;

        /// <summary>
        /// Color answer question änd hit question
        /// </summary>
        private static int _selectButtonint = 10;
        /// <summary>
        /// Shared by both answer effects; starting from 0 it needs 84 frames of 3 to reach 252.
        /// </summary>
        private static int _answerTrueInt;
        private static int _answerFalseInt;
        /// <summary>
        /// Last selected index, kept because AnswerTrueColorSet resets IndexButtonSelected to -1 on
        /// its first frame.
        /// </summary>
        private static int _indexAgreeButton;
        private static int _hitButtonInt;

        private bool _isMaxColorSelect;
        private bool _isMaxColorAnswerTrue;
        private bool _isMaxColorAnswerFalse;
        private bool _isMaxColorHitButton;

        // Use this for initialization
        void Start()
        {
            if (_gameController == null)
                _gameController = GameController.Instance;

            _buttonQuestion = _gameController.GroupQuestionButtons;
        }

        // Update is called once per frame
        void Update()
        {
            // The hint check does not return, so on the same frame the selection blink can also
            // run on another button.
            if (GameController.StatusHitAnswer && GameController.StatusAnswer == 0)
            {
                AnswerHitColorSet();
            }

            // While a button is selected and the question is unanswered, the answer effects below
            // are skipped.
            if (GameController.IndexButtonSelected != -1 && GameController.StatusAnswer == 0)
            {
                AnswerSelectColorSet();
                return;
            }

            if (GameController.StatusAnswer == 1)
            {
                AnswerTrueColorSet();
                return;
            }

            if (GameController.StatusAnswer == 2)
            {
                AnswerFalseColorSet();
            }
        }

        void Awake()
        {
            MakeInstance();
        }
        private void FixedUpdate()
        {

        }

        /// <summary>
        /// Keeps the first ButtonEffects as Instance and takes GameController.Instance; a later
        /// copy destroys its own GameObject.
        /// </summary>
        void MakeInstance()
        {
            if (Instance != null)
                Destroy(gameObject);
            if (Instance == null)
            {
                Instance = this;
                _gameController = GameController.Instance;
            }
        }
        #region Ended

        private void AnswerTrueColorSet()
        {
            // _indexAgreeButton is the last index recorded by the selection blink, so it is the
            // button the player confirmed.
            var buttonSelect = _buttonQuestion[_indexAgreeButton];
            if (!_isMaxColorAnswerTrue)
            {
                // Green rises from its start to 252, then falls by 3 to exactly 99 (252 − 51×3),
                // then rises again, so after the first rise it stays between 99 and 252.
                _answerTrueInt += 3;
                if (_answerTrueInt >= 252)
                {
                    _isMaxColorAnswerTrue = true;
                }
            }
            else
            {
                _answerTrueInt -= 3;
                if (_answerTrueInt <= 99)
                {
                    _isMaxColorAnswerTrue = false;
                }
            }

            var color = CreateColor(70, _answerTrueInt, 50, 255);
            SetColorButton(buttonSelect, color, color, 2f);

            // Clearing the selection stops AnswerSelectColorSet from running again for this
            // answer, which is why the index is read from _indexAgreeButton above.
            GameController.IndexButtonSelected = -1;
            DisableQuestionAnwsered();
        }

        private void AnswerFalseColorSet()
        {
            // On a wrong answer the blink goes on the correct answer's button, whose index
            // AgreeClickButton stored in IndexAnswerTrue.
            var buttonSelect = _buttonQuestion[GameController.IndexAnswerTrue];
            if (!_isMaxColorAnswerTrue)
            {
                _answerTrueInt += 3;
                if (_answerTrueInt >= 252)
                {
                    _isMaxColorAnswerTrue = true;
                }
            }
            else
            {
                _answerTrueInt -= 3;
                // Here the counter falls all the way to 0, so red ranges over 0–252; it shares the
                // counter and direction flag with the correct-answer effect.
                if (_answerTrueInt <= 0)
                {
                    _isMaxColorAnswerTrue = false;
                }
            }

            var color = CreateColor(_answerTrueInt, 250, 102, 255);
            SetColorButton(buttonSelect, color, color, 2f);
            DisableQuestionAnwsered();
            // After every answer button is greyed out, the player's chosen button is turned back
            // on with GameController's default colours, so it stands apart from the others.
            GameController.EnableButton(_buttonQuestion[GameController.IndexButtonSelected]);
        }
        /// <summary>
        /// Set blink blink color answer select
        /// </summary>
        private void AnswerSelectColorSet()
        {
            var buttonSelect = _buttonQuestion[GameController.IndexButtonSelected];
            if (!_isMaxColorSelect)
            {
                _selectButtonint += 2;
                if (_selectButtonint >= 80)
                {
                    _isMaxColorSelect = true;
                }
            }
            else
            {
                _selectButtonint -= 2;
                if (_selectButtonint <= 10)
                {
                    _isMaxColorSelect = false;
                }
            }
            _indexAgreeButton = GameController.IndexButtonSelected;
            // Red runs 10 below green, so at 10 the colour is (0, 10, 220) and at 80 it is (70,
            // 80, 220): a blue that brightens and dims.
            var color = CreateColor(_selectButtonint - 10, _selectButtonint, 220, 255);
            SetColorButton(buttonSelect, color, color, 2f);
        }

        private void AnswerHitColorSet()
        {
            var buttonSelect = _buttonQuestion[GameController.IndexHitAnswer];
            if (!_isMaxColorHitButton)
            {
                _hitButtonInt += 3;
                // Starting at 0 the value climbs to 150 in 50 steps, then falls to 48 (150 −
                // 34×3), the first value at or below 50, so after the first climb it moves between
                // 48 and 150.
                if (_hitButtonInt >= 150)
                {
                    _isMaxColorHitButton = true;
                }
            }
            else
            {
                _hitButtonInt -= 3;
                if (_hitButtonInt <= 50)
                {
                    _isMaxColorHitButton = false;
                }
            }
            var color = CreateColor(70, _hitButtonInt, 100, 255);
            SetColorButton(buttonSelect, color, color, 1f);
        }

        /// <summary>
        /// Button.colors returns a ColorBlock struct, so the copy is changed and then assigned
        /// back; colorMultiplier scales the tint, so 2 makes it brighter.
        /// </summary>
        public void SetColorButton(Button button, Color32 normalColor, Color32 highlightColor, float colorMultiplier)
        {
            var colors = button.colors;
            colors.normalColor = normalColor;
            colors.highlightedColor = highlightColor;
            colors.colorMultiplier = colorMultiplier;
            button.colors = colors;
        }

        public Color32 CreateColor(int r, int g, int b, int a)
        {
            // The casts are unchecked, so an int outside 0–255 would wrap; every counter in this
            // class stays inside that range.
            return new Color32((byte)r, (byte)g, (byte)b, (byte)a);
        }

        public void DisableButton(Button button)
        {
            _gameController.DisableButton(button);
        }
        /// <summary>
        /// Greys out every answer button through GameController.DisableButton so that no further
        /// answer can be chosen.
        /// </summary>
        public void DisableQuestionAnwsered()
        {
            foreach (var button in _buttonQuestion)
            {
                DisableButton(button);
            }
        }
        #endregion

    }
}
