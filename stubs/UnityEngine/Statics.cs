// Stand-in for the Unity engine's static services (Unity is not on these machines): time, the
// application, saved prefs, keys, Mathf and the screen, with only the members that src/ calls,
// plus what the host (example/) needs to drive them.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Set by Quit; the host ends.</summary>
		public static bool quitting;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) => SceneManager.pending = index;
		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(SceneManager.scenes, name));
		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void Quit()
		{
			Console.WriteLine("quit");
			quitting = true;
		}
	}

	/// <summary>Kept in playerprefs.txt in the working directory, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		public static readonly SortedDictionary<string, int> values = Load();

		static SortedDictionary<string, int> Load()
		{
			var loaded = new SortedDictionary<string, int>(StringComparer.Ordinal);
			if (File.Exists(file))
				foreach (var pair in File.ReadAllLines(file).Select(l => l.Split('=')))
					loaded[pair[0]] = int.Parse(pair[1]);
			return loaded;
		}

		static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}
	}

	public enum KeyCode { Escape, F }

	public static class Input
	{
		static readonly Dictionary<string, int> held = new Dictionary<string, int>();
		static readonly HashSet<string> down = new HashSet<string>();

		/// <summary>The host puts a key down and holds it for that many frames.</summary>
		public static void Press(string key, int frames)
		{
			down.Add(key.ToLowerInvariant());
			held[key.ToLowerInvariant()] = frames;
		}

		public static bool GetKeyDown(string key) => down.Contains(key.ToLowerInvariant());
		public static bool GetKey(string key) => held.ContainsKey(key.ToLowerInvariant());

		internal static void EndFrame()
		{
			down.Clear();
			foreach (var key in held.Keys.ToList())
				if (--held[key] <= 0)
					held.Remove(key);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
