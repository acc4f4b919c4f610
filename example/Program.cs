/*
 * The example that stands in for the Unity player: loads MainMenu, then reads one command a line
 * and runs one frame after each, until the game closes.
 */
using System;
using System.Globalization;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Builders must be registered before Start, which builds the first scene by looking its name
	/// up in the Host's table; a name that was never registered throws there.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			Scenes.Register();
			Host.Start(ScenesManager.MainScene);
			while (Host.Running)
			{
				Console.Write("> ");
				var line = Console.ReadLine();
				// ReadLine gives null at the end of input, so End then saves PlayerPrefs and
				// clears Running, which ends the loop.
				if (line == null) Host.End();
				else Commands.Run(line);
			}
		}
	}

	public static class Commands
	{
		public static void Run(string line)
		{
			// The second word is the name and the last word is tried as the number, so "slide
			// MusicVolume 0.5" gives MusicVolume and 0.5.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var name = words.ElementAtOrDefault(1);
			var number = float.TryParse(words.ElementAtOrDefault(words.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
			switch (words.FirstOrDefault())
			{
				case "show":
					Show();
					break;
				case "click":
					var button = Find(name)?.GetComponent<Button>();
					if (button == null) Console.WriteLine("no button " + name);
					else if (!Host.Click(button)) Console.WriteLine(name + " takes no click");
					break;
				// Only Escape is known, and Input.GetKeyUp sees it in the frame run at the end of
				// this method.
				case "key" when name == "Escape":
					Host.ReleaseKey(KeyCode.Escape);
					break;
				case "wait" when number:
					// Seconds become frames of Time.deltaTime, so wait 9.5 is 475 frames: 474 run
					// here and the last one at the end of Run.
					for (var frame = (int)Math.Round(value / Time.deltaTime); frame > 1; frame--) Host.Frame();
					break;
				case "slide" when number && Find(name)?.GetComponent<Slider>() != null:
					Find(name).GetComponent<Slider>().value = value;
					break;
				case "quit":
					Host.End();
					return;
				// Unknown commands and commands whose guard fails print help and, like quit, run
				// no frame.
				default:
					Console.WriteLine("commands: show, click NAME, key Escape, wait SECONDS, slide NAME VALUE, quit");
					return;
			}
			// A scene load asked for during the command takes place in this frame.
			Host.Frame();
		}

		public static GameObject Find(string name)
		{
			// Gives null when nothing matches; where names repeat, as Label does, the object made
			// earliest wins.
			return Host.Objects.FirstOrDefault(gameObject => gameObject.name == name);
		}

		/// <summary>The loaded scene, then a line for each live, active object that shows something.</summary>
		private static void Show()
		{
			Console.WriteLine(Host.SceneName);
			foreach (var gameObject in Host.Objects.Where(gameObject => gameObject.activeInHierarchy))
			{
				var line = Describe(gameObject);
				if (line != null) Console.WriteLine(gameObject.name + ": " + line);
			}
		}

		/// <summary>
		/// The first of Button, Slider, Image, Text and AudioSource found decides the line, so a
		/// button's own Image is not listed; an object with none of them gives null.
		/// </summary>
		private static string Describe(GameObject gameObject)
		{
			var button = gameObject.GetComponent<Button>();
			var slider = gameObject.GetComponent<Slider>();
			var image = gameObject.GetComponent<Image>();
			var text = gameObject.GetComponent<Text>();
			var audio = gameObject.GetComponent<AudioSource>();
			if (button != null)
			{
				var colour = button.colors.normalColor;
				return string.Format("button {0} \"{1}\" colour {2},{3},{4}", button.enabled ? "on" : "off",
					button.GetComponentInChildren<Text>()?.text, colour.r, colour.g, colour.b);
			}
			if (slider != null) return "slider " + Format(slider.value);
			if (image != null) return string.Format("image {0} fill {1}", image.sprite == null ? "none" : image.sprite.name, Format(image.fillAmount));
			if (text != null) return "\"" + text.text + "\"";
			return audio != null ? "audio volume " + Format(audio.volume) : null;
		}

		private static string Format(float value)
		{
			// At most two decimals, with a dot as the separator: 0.25 gives "0.25" and 1 gives
			// "1".
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
