/*
 * Greys out and disables every level button label, then re-enables the first N labels, where N is
 * the unlocked level saved in PlayerPrefs. Unlike the other controllers, a new instance replaces
 * the old one in Instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
	public class LevelControl : MonoBehaviour
	{
		public static LevelControl Instance;

		private GameManager _gameManager;
		public Text[] Texts;

		private void Start()
		{
			if(_gameManager == null)
			{
				_gameManager = GameManager.Instance;
			}

			foreach (Text item in Texts)
			{
				DisableLevel(item);
			}

			DefaultLoadLevel();
		}

		private void Update()
		{
		}

		private void Awake()
		{
			MakeInstance();
		}

		private void MakeInstance()
		{
			if(Instance != null)
			{
				// Destroys only the old component, not its GameObject, so the newest controller
				// wins.
				Destroy(Instance);
				Instance = null;
			}

			if (Instance != null) return;
			Instance = this;
			_gameManager = GameManager.Instance;
		}

		/// <summary>
		/// Enable level
		/// </summary>
		/// <param name="text">Level that need enable</param>
		public void EnableLevel(Text text)
		{
			text.color = new Color32(254, 253, 210, 255);

			text.GetComponent<Button>().enabled = true;
		}

		/// <summary>
		/// Disable Level
		/// </summary>
		/// <param name="text">Level that need enable</param>
		public void DisableLevel(Text text)
		{
			text.color = new Color32(53, 53, 53, 255);

			// Disabling the Button component blocks clicks while the Text stays visible.
			text.GetComponent<Button>().enabled = false;
		}

		/// <summary>
		/// Enable level current player can play
		/// </summary>
		public void DefaultLoadLevel()
		{           
			// With level 3 saved, Texts[0] to Texts[2] are enabled. Texts needs an entry for every
			// level the save can reach, and a missing key gives 0, which enables none.
			for(int i = 0; i < _gameManager.GetLevel(); i++)
			{
				EnableLevel(Texts[i]);
			}
		}
	}
}
