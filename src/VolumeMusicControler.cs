/*
 * Binds a UI slider to GameManager's music volume: Start copies the current AudioSource volume
 * into the slider, Update writes the slider value back every frame, and OnDestroy hands the final
 * value to GameManager.SetVolumeMusic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class VolumeMusicControler : MonoBehaviour
    {
        public static VolumeMusicControler Instance;

        public Slider VolumeMusic;
        /// <summary>
        /// Read at construction, before any Awake runs, so it can be null; MakeInstance reads it
        /// again.
        /// </summary>
        GameManager _gameManager = GameManager.Instance;

        private void Awake()
        {
            MakeInstance();
        }

        private void Start()
        {
            VolumeMusic.value = _gameManager.MusicControler.AudioSource.volume;
        }

        private void Update()
        {
            _gameManager.MusicControler.AudioSource.volume = VolumeMusic.value;
        }

        private void MakeInstance()
        {
            // Only the first controller sets Instance and refreshes _gameManager; a later one
            // keeps the value read at construction.
            if (Instance == null)
            {
                Instance = this;
                _gameManager = GameManager.Instance;
            }
        }

        void OnDestroy()
        {
            _gameManager.SetVolumeMusic(VolumeMusic.value);
        }
    }
}
