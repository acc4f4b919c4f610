using System;
using System.IO;
using System.Linq;
using Assets.Scripts;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its singletons and the engine stand-in its objects in statics: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Plays the game through the example's scenes and commands, with a fresh saved state in a folder of its own.</summary>
	public abstract class Player : IDisposable
	{
		private readonly StringWriter _output = new StringWriter();
		private readonly TextWriter _console = Console.Out;
		private readonly string _home = Directory.GetCurrentDirectory();
		private readonly DirectoryInfo _folder = Directory.CreateTempSubdirectory("quiz");

		protected Player()
		{
			Directory.SetCurrentDirectory(_folder.FullName);
			Console.SetOut(_output);
			Scenes.Register();
		}

		public void Dispose()
		{
			Host.End();
			Console.SetOut(_console);
			Directory.SetCurrentDirectory(_home);
			_folder.Delete(true);
		}

		/// <summary>Changes one saved value after a first launch has seeded them all.</summary>
		protected static void Saved(string key, int value)
		{
			Host.Start(ScenesManager.MainScene);
			Host.End();
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}

		protected string Launch(params string[] commands)
		{
			Host.Start(ScenesManager.MainScene);
			return Play(commands);
		}

		/// <summary>Runs the typed commands and returns what the game wrote meanwhile.</summary>
		protected string Play(params string[] commands)
		{
			var start = _output.GetStringBuilder().Length;
			foreach (var command in commands) Commands.Run(command);
			return _output.ToString().Substring(start);
		}

		protected static T Get<T>(string name) where T : class
		{
			return Commands.Find(name).GetComponent<T>();
		}

		protected static string Text(string name)
		{
			return Commands.Find(name).GetComponentInChildren<Text>().text;
		}

		protected static Color32 Colour(string button)
		{
			return Get<Button>(button).colors.normalColor;
		}

		protected static string RightAnswer => Get<Image>("Picture").sprite.name;

		protected static string AnswerButton(bool right)
		{
			return Enumerable.Range(1, 5).Select(number => "Answer" + number).First(name => Text(name) == RightAnswer == right);
		}

		protected string Answer(bool right)
		{
			return Play("click " + AnswerButton(right), "click Agree", "wait 1", "click Next");
		}

		protected string Round(int right, int questions)
		{
			return string.Concat(Enumerable.Range(0, questions).Select(question => Answer(question < right)));
		}
	}
}
