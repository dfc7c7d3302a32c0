/*
 * Reads commands from standard input, one a line, and plays each against the open scene until
 * input ends or the game quits. Start resets the time scale and the quit flag, gives SceneManager
 * the scene names and builder, opens scene 0 and runs one frame of 0.02 seconds. Do acts on a
 * line's words and then runs frames. A command that throws prints its message and the loop goes
 * on.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Opens scene 0 and plays typed commands, one a line (see the README).</summary>
public static class Host
{
	/// <summary>
	/// Seconds per frame, so 50 frames make a second; "wait 1.1" runs 55 frames.
	/// </summary>
	const float dt = 0.02f;

	public static void Main()
	{
		Start();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				// Methods run through reflection throw their own exception wrapped in an outer
				// one, so the inner message is the one shown.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	public static void Start()
	{
		Time.timeScale = 1f;
		Application.quitting = false;
		SceneManager.scenes = Scenes.names;
		SceneManager.builder = Scenes.Build;
		SceneManager.Open(0);
		// This first frame runs Awake and Start, so a scene's scripts are set up before the first
		// command is read.
		SceneManager.Frame(dt);
	}

	/// <summary>Acts, then runs one frame (wait and key: as many as their seconds take).</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		int frames = 1;
		switch (words[0])
		{
			case "show":
				Show();
				return;
			case "click":
				var target = words[1].Split('.');
				// The first component whose type name matches wins, searching objects in the order
				// they were made; with no match, First throws.
				var script = SceneManager.objects.SelectMany(o => o.components).First(c => c.GetType().Name == target[0]);
				var method = script.GetType().GetMethod(target[1]);
				// A method that takes a parameter gets the third word as an int, as in "click
				// store.purchase 15000".
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { int.Parse(words[2]) });
				break;
			case "key":
				// With no seconds the key is held one frame; "key F 5" holds it for 250.
				frames = Frames(words.ElementAtOrDefault(2));
				Input.Press(words[1], frames);
				break;
			case "wait":
				frames = Frames(words[1]);
				break;
			case "move":
				// Find also sees switched-off objects, so hidden ones can be moved too.
				GameObject.Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			case "load":
				string scene = string.Join(" ", words.Skip(1));
				// A number is a build index; anything else, spaces included, is looked up as a
				// scene name, as in "load Main Menu".
				SceneManager.Open(int.TryParse(scene, out int index) ? index : Array.IndexOf(Scenes.names, scene));
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				// An unknown command runs no frame.
				return;
		}
		// A scene opened at the end of a frame gets its first frame before the next command, as no
		// button of it can be pressed earlier.
		for (int i = 0; i < frames && !Application.quitting; i++)
			if (SceneManager.Frame(dt))
				SceneManager.Frame(dt);
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>
	/// Too few seconds for a frame still give one: "wait 0.01" rounds to 0 and becomes 1.
	/// </summary>
	static int Frames(string seconds) => seconds == null ? 1 : Math.Max(1, (int)Math.Round(Number(seconds) / dt));

	static void Show()
	{
		Console.WriteLine($"scene {Application.loadedLevel} {Scenes.names[Application.loadedLevel]} timeScale {Time.timeScale}");
		foreach (var o in SceneManager.objects)
			Console.WriteLine($"  {o.name} {(o.activeInHierarchy ? "on" : "off")}{string.Concat(o.components.Select(State))}");
		Console.WriteLine("prefs:");
		foreach (var pref in PlayerPrefs.values)
			Console.WriteLine($"  {pref.Key}={pref.Value}");
	}

	/// <summary>
	/// The arms are tried in order, so a switched-off Text, Slider, AudioSource or Animation shows
	/// its value rather than "off".
	/// </summary>
	static string State(Component c) => c switch
	{
		Text t => $" text \"{t.text}\"",
		Slider s => " value " + s.value,
		AudioSource a => " mute " + a.mute,
		Animation a => " clip " + a.clip,
		Arrow a => " facing " + a.transform.forward,
		Behaviour b when !b.enabled => $" {b.GetType().Name} off",
		_ => ""
	};
}
