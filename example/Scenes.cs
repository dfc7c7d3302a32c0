using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build settings, and each scene made the way its scene file would hold it: every public
/// GameObject, Text, Slider and string field of a script gets an object (or words) of its own,
/// named after the field.
/// </summary>
public static class Scenes
{
	public static readonly string[] names = Enumerable.Range(0, 27)
		.Select(i => i == 0 ? "Main Menu" : i == 1 ? "Level One" : i == 26 ? "Cutscene" : "Level " + i).ToArray();

	public static void Build(int index)
	{
		if (index == 0)
		{
			var menu = Add<MenuManager>(new GameObject("MenuManager"));
			Add<store>(menu.Store);
			Add<LevelsSelection>(menu.levels);
		}
		else if (index == names.Length - 1)
		{
			Add<cutOne>(new GameObject("cutOne"));
		}
		else
		{
			Add<GameManager>(new GameObject("GameManager"));
			Add<timer>(new GameObject("timer"));
			Add<EnemyCount>(new GameObject("EnemyCount"));
			var mission = Add<MissionControl>(new GameObject("MissionControl"));
			if (mission.bombdiffuse)
				mission.bombdiffuse.maxValue = 100;
			Add<hacking>(new GameObject("hacking"));
			var animated = new GameObject("publicAnimation");
			animated.AddComponent<Animation>();
			Add<publicAnimation>(animated);
			Add<Arrow>(new GameObject("Arrow"));
		}
	}

	static T Add<T>(GameObject holder) where T : MonoBehaviour, new()
	{
		var script = holder.AddComponent<T>();
		// Even-numbered missions carry a bomb and no weapon box, odd ones the other way round.
		string absent = Application.loadedLevel % 2 == 0 ? "weaponbox" : "bombdiffuse";
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.Name != absent))
		{
			var type = field.FieldType;
			object value = type == typeof(GameObject) ? Make(field.Name)
				: type == typeof(Text) ? Make(field.Name).AddComponent<Text>()
				: type == typeof(Slider) ? Make(field.Name).AddComponent<Slider>()
				: type == typeof(GameObject[]) ? Enumerable.Range(0, Count(field.Name)).Select(i => Make(field.Name + i)).ToArray()
				: type == typeof(string) ? (field.Name == "hackdata" ? "Bypassing the firewall" : "Agent, clear the compound and reach the exit.")
				: null;
			field.SetValue(script, value);
		}
		return script;
	}

	/// <summary>Panels and markers that the scene holds switched off until a script shows them.</summary>
	static readonly string[] hidden = { "adspannel", "h1", "h2", "h3", "h4", "h5", "winPannel", "loosePannel", "PausePannel", "heli" };

	static int Count(string field) => field == "guns" ? 6 : field == "levels" || field == "locks" ? 25 : 3;

	static GameObject Make(string field)
	{
		// The exit is named "finish", which Arrow looks for, 40 units from the Player.
		var made = new GameObject(field == "endingpoint" ? "finish" : field);
		made.SetActive(!hidden.Contains(field));
		if (field == "endingpoint")
			made.transform.position = new Vector3(0, 0, 40);
		if (field == "cam")
			made.AddComponent<AudioSource>();
		if (field == "redar")
			made.AddComponent<RadarSystem>().enabled = false;
		return made;
	}
}
