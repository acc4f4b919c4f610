/*
 * Stand-in for the Unity engine's player loop (not the engine): the Host builds scenes from the
 * builders registered for them, runs frames of a fixed step, releases keys, clicks buttons and
 * ends the run. Time, Input, Application, SceneManager and WaitForSeconds are what the scripts call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal class Coroutine
		{
			public MonoBehaviour Owner;
			public IEnumerator Routine;
			public float Wait;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		internal static string pendingScene;
		internal static bool quitting;
		internal static KeyCode? releasedKey;

		public static bool Running { get; private set; }
		public static string SceneName { get; private set; }

		/// <summary>The live objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.ToList();

		public static void RegisterScene(string name, Action build)
		{
			Builders[name] = build;
		}

		/// <summary>Starts a run as a launch does: saved values are read again and the first scene is built.</summary>
		public static void Start(string firstScene)
		{
			PlayerPrefs.Reload();
			Running = true;
			quitting = false;
			pendingScene = null;
			Load(firstScene);
		}

		public static void ReleaseKey(KeyCode key)
		{
			releasedKey = key;
		}

		/// <summary>A click reaches onClick only while the Button is enabled and its object and parents are active.</summary>
		public static bool Click(Button button)
		{
			if (!Running || button == null || !button.enabled || !button.gameObject.activeInHierarchy) return false;
			button.onClick.Invoke();
			return true;
		}

		public static void Frame()
		{
			if (!Running) return;
			StartNew();
			foreach (var behaviour in behaviours.ToList())
				if (behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Send(behaviour, "Update");
			foreach (var coroutine in Coroutines.ToList())
			{
				coroutine.Wait -= Time.deltaTime;
				if (coroutine.Wait > 0) continue;
				Coroutines.Remove(coroutine);
				if (coroutine.Owner != null) Step(coroutine);
			}
			releasedKey = null;
			if (quitting) End();
			else if (pendingScene != null) Load(pendingScene);
		}

		/// <summary>Closes the game as closing its window does.</summary>
		public static void End()
		{
			if (!Running) return;
			foreach (var behaviour in behaviours.ToList())
				if (behaviour != null) Send(behaviour, "OnApplicationQuit");
			foreach (var gameObject in objects.Where(o => o.parent == null).ToList()) Object.Destroy(gameObject);
			Coroutines.Clear();
			PlayerPrefs.Save();
			Running = false;
		}

		internal static void Step(Coroutine coroutine)
		{
			if (!coroutine.Routine.MoveNext()) return;
			coroutine.Wait = coroutine.Routine.Current is WaitForSeconds wait ? wait.seconds : 0f;
			Coroutines.Add(coroutine);
		}

		internal static void Send(MonoBehaviour behaviour, string message)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		private static void Load(string scene)
		{
			pendingScene = null;
			foreach (var gameObject in objects.Where(o => o.parent == null && !o.kept).ToList()) Object.Destroy(gameObject);
			Coroutines.RemoveAll(c => c.Owner == null);
			SceneName = scene;
			Builders[scene]();
			StartNew();
		}

		/// <summary>Start, once, for every new behaviour before any Update of the frame.</summary>
		private static void StartNew()
		{
			foreach (var behaviour in behaviours.ToList())
			{
				if (behaviour == null || behaviour.started || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
				behaviour.started = true;
				Send(behaviour, "Start");
			}
		}
	}

	public static class Time
	{
		/// <summary>Each frame is this fixed step of game time.</summary>
		public static float deltaTime => 0.02f;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		/// <summary>True on the one frame after the host releases the key.</summary>
		public static bool GetKeyUp(KeyCode key)
		{
			return Host.releasedKey == key;
		}
	}

	public static class Application
	{
		/// <summary>The run ends after this frame.</summary>
		public static void Quit()
		{
			Host.quitting = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>At the end of the frame the unkept objects are destroyed and the named scene is built.</summary>
		public static void LoadScene(string sceneName)
		{
			Host.pendingScene = sceneName;
		}
	}
}
