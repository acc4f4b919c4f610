/*
 * Stand-in for Unity's UI (not the engine's): the fields the scripts read and write. Clicks come
 * from the Host, which sends them to onClick only while the Button can take them.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color32 color = new Color32(255, 255, 255, 255);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color32 color = new Color32(255, 255, 255, 255);
		public float fillAmount = 1f;
	}

	public struct ColorBlock
	{
		public Color32 normalColor, highlightedColor, pressedColor, disabledColor;
		public float colorMultiplier;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			private readonly List<Action> _listeners = new List<Action>();

			public void AddListener(Action listener)
			{
				_listeners.Add(listener);
			}

			public void Invoke()
			{
				foreach (var listener in _listeners) listener();
			}
		}

		public ColorBlock colors = new ColorBlock { normalColor = new Color32(255, 255, 255, 255), colorMultiplier = 1f };
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public Image image => GetComponent<Image>();
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
