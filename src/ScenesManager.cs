/*
 * Switches between the game's scenes by name and records the active scene name in
 * GameManager.CurrentScene before each load. PlayMenu sets GameManager.Level for levels 1–10 and
 * loads the play scene. RestartGame replays the stored level through PlayMenu, and ExitGame closes
 * the application.
 */
using UnityEngine.SceneManagement;
using Assets.Scripts.PlayGame;
using UnityEngine;

namespace Assets.Scripts
{
    public class ScenesManager : MonoBehaviour
    {
        public static ScenesManager Instance;
        private GameManager _gameManager;

        /// <summary>
        /// Passed to SceneManager.LoadScene, so each name must match a scene included in the build.
        /// </summary>
        public static string MainScene = @"MainMenu";
        public static string LevelScene = @"LevelMenu";
        public static string PlayGameScene = @"PlayGame";
        public static string FinishGameScene = @"FinishGame";
        public static string OptionScene = @"Option";

        // Use this for initialization
        void Start()
        {
            // Fills the reference if GameManager.Instance was still null when Awake ran.
            if (_gameManager == null)
                _gameManager = GameManager.Instance;
        }

        void Awake()
        {
            MakeInstance();
        }
        void Update()
        {
          
        }

        void MakeInstance()
        {
            // Only the first ScenesManager becomes Instance; later ones are not destroyed and stay
            // separate.
            if (Instance == null)
            {
                Instance = this;
                _gameManager = GameManager.Instance;
            }
        }
        /// <summary>
        /// main scene
        /// </summary>
        public void MainMenu()
        {
            _gameManager.CurrentScene = MainScene;
            SceneManager.LoadScene(MainScene);
        }
        public void LevelMenu()
        {
            _gameManager.CurrentScene = LevelScene;
            SceneManager.LoadScene(LevelScene);
        }
        /// <summary>
        /// Every case is the same, so any level from 1 to 10 is stored and the play scene loads.
        /// Any other value still sets CurrentScene and plays the start sound, but loads nothing.
        /// </summary>
        public void PlayMenu(int level)
        {
            _gameManager.CurrentScene = PlayGameScene;
            _gameManager.LoadSound(ConstantProject.PathSoundLetsGo);
            switch (level)
            {
                case 1:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 2:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 3:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 4:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 5:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 6:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 7:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 8:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 9:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                case 10:
                    _gameManager.Level = level;
                    SceneManager.LoadScene(PlayGameScene);
                    break;
                default:
                    break;
            }
        }
        public void FinishMenu()
        {
            _gameManager.CurrentScene = FinishGameScene;
            SceneManager.LoadScene(FinishGameScene);
        }
        public void OptionMenu()
        {
            _gameManager.CurrentScene = OptionScene;
            SceneManager.LoadScene(OptionScene);
        }
        public void RestartGame()
        {
            _gameManager.CurrentScene = PlayGameScene;
            // Goes through PlayMenu, so the start sound plays again and a level outside 1–10 loads
            // nothing.
            PlayMenu(_gameManager.Level);
        }
        public void ExitGame()
        {
            // Application.Quit has no effect in the Unity editor.
            Application.Quit();
        }
    }
}
