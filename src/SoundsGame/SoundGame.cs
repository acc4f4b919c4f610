/*
 * Keeps one persistent sound AudioSource holder: the first SoundGame to Awake becomes the static
 * Instance and survives scene loads, and any later copy destroys its own GameObject.
 */
using UnityEngine;

namespace Assets.Scripts.SoundsGame
{
    public class SoundGame : MonoBehaviour
    {
        public static SoundGame Instance;
        public AudioSource AudioSource;

        void Start()
        {

        }

        void Update()
        {

        }

        void Awake()
        {
            MakeInstance();
        }

        private void MakeInstance()
        {
            // A copy made when a scene reloads removes itself, so Instance keeps the first object.
            if (Instance != null)
            {
                Destroy(gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
            }
        }
    }
}
