/*
 * Binds a UI slider to GameManager's sound volume: the slider starts at the sound AudioSource
 * volume, drives that volume each frame, and passes its final value to SetVolumeSound when
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class VolumeSoundControler : MonoBehaviour
    {
        public static VolumeSoundControler Instance;
        public Slider VolumeSoundSlider;
        /// <summary>
        /// Read once at construction and never reassigned, so GameManager.Instance must already be
        /// set before this component is created.
        /// </summary>
        private readonly GameManager _gameManager = GameManager.Instance;

        void Start()
        {
            VolumeSoundSlider.value = _gameManager.SoundControler.AudioSource.volume;
        }

        void Update()
        {
            _gameManager.SoundControler.AudioSource.volume = VolumeSoundSlider.value;
        }

        void Awake()
        {
            MakeInstance();
        }

        private void MakeInstance()
        {
            // A second controller is not destroyed; Instance just keeps the first.
            if (Instance == null)
            {
                Instance = this;
            }
        }

        void OnDestroy()
        {
            _gameManager.SetVolumeSound(VolumeSoundSlider.value);
        }
    }
}
