/*
 * Stand-in for Unity's assets (not the engine's): Resources reads the game's Resources/ folder
 * beside the build, paths without extension as in Unity; a Sprite or AudioClip is named after its
 * file. AudioSource.Play writes the line "sound: NAME" in place of the speaker.
 */
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object, new()
		{
			var folder = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
			var found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").Any();
			return found ? new T { name = Path.GetFileName(path) } : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			var folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder)) return new T[0];
			return Directory.EnumerateFiles(folder).OrderBy(file => file, StringComparer.Ordinal)
				.Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;

		public void Play()
		{
			Console.WriteLine("sound: " + (clip == null ? "none" : clip.name));
		}
	}
}
