/*
 * Registers the first main-menu controller in a static Instance and destroys the GameObject of any
 * later one created while it lives.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
	public class MainMenuController : MonoBehaviour
	{
		public static MainMenuController Instance;

		public Button[] GroupButtons;

		private void Start()
		{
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
			if (Instance != null)
				Destroy(gameObject);

			if (Instance != null) return;
			Instance = this;
		}
	}
}
