/*
 * Base for the game's tests: each test gets a fresh player. The constructor clears saved prefs and
 * the game scripts' static flags, which outlive scene loads, and then opens the main menu. Tests
 * run one at a time because scenes, prefs, time and input are all static. Helpers find objects by
 * name and read their state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh from cleared PlayerPrefs and types its commands.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		// Without this reset, a flag left by an earlier test's win or loss would carry into the
		// next test.
		GameManager.win = GameManager.loose = GameManager.Enemyfinish = GameManager.endpoint = false;
		hacking.hack = publicAnimation.celebaration = false;
		Host.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Host.Do(command);
	}

	protected static bool On(string name) => GameObject.Find(name).activeInHierarchy;
	protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// Returns the first component of type T in object order and throws when the scene has none.
	/// </summary>
	protected static T Script<T>() => SceneManager.objects.Select(o => o.GetComponent<T>()).First(s => s != null);

	/// <summary>Opens a mission, kills all three enemies and walks onto the exit.</summary>
	protected static void ReachExit(int scene) => Do($"load {scene}", "click GameManager.automaticstart", "click GameManager.OK1",
		"click GameManager.Enemykilled", "click GameManager.Enemykilled", "click GameManager.Enemykilled", "wait 1.1",
		"click GameManager.OK2", "move Player 0 0 40", "wait 0.1");

	/// <summary>
	/// Console output is swapped for a buffer while the commands run, so a test can check what they
	/// printed.
	/// </summary>
	protected static string Output(params string[] commands)
	{
		var written = new StringWriter();
		var console = Console.Out;
		Console.SetOut(written);
		Do(commands);
		Console.SetOut(console);
		return written.ToString();
	}
}
