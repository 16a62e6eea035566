// Stand-in for the Unity engine: time, input, screen, application and PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		/// <summary>The phone's tilt; the host sets it.</summary>
		public static Vector3 acceleration;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		/// <summary>Set by Quit; the host stops when it sees it.</summary>
		public static bool quitRequested;

		public static void Quit() { quitRequested = true; }

		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	/// <summary>Kept in memory, read from PlayerPrefs.txt in the working directory when first used, written there by Save.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> stored;

		static Dictionary<string, object> Values
		{
			get
			{
				if (stored != null) return stored;
				stored = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
						stored[line[1]] = line[0] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture)
							: line[0] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
				return stored;
			}
		}

		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(kv => (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
				+ "\t" + kv.Key + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}
	}
}
