/*
 * Stand-in for Unity's PlayerPrefs (not the engine's store): the saved values are kept in the file
 * playerprefs.txt in the working directory, one "key<TAB>int|float<TAB>value" a line, so they
 * survive a restart; another working directory holds another file. A missing key, or one saved as
 * the other type, reads as 0.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string FileName = "playerprefs.txt";
		private static Dictionary<string, object> _values;
		private static string _path;

		private static Dictionary<string, object> Values
		{
			get
			{
				if (_values == null || _path != Path.GetFullPath(FileName)) Reload();
				return _values;
			}
		}

		internal static void Reload()
		{
			_values = new Dictionary<string, object>();
			_path = Path.GetFullPath(FileName);
			if (!File.Exists(FileName)) return;
			foreach (var parts in File.ReadAllLines(FileName).Select(line => line.Split('\t')).Where(parts => parts.Length == 3))
			{
				if (parts[1] == "int") _values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else _values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out var value) && value is int number ? number : 0;
		}

		public static float GetFloat(string key)
		{
			return Values.TryGetValue(key, out var value) && value is float number ? number : 0f;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(FileName, Values.Select(pair => string.Join("\t", pair.Key, pair.Value is int ? "int" : "float",
				((System.IFormattable)pair.Value).ToString(null, CultureInfo.InvariantCulture))));
		}
	}
}
