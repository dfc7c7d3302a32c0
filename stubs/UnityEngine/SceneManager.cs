// Stand-in for the Unity engine's player loop and scene loading (Unity is not on these machines):
// the host (example/) sets the build settings and the builder, opens scenes and runs frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Build settings: scene names by build index.</summary>
		public static string[] scenes;
		/// <summary>Makes the objects of the scene with that build index.</summary>
		public static Action<int> builder;
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static int pending = -1;
		static double time;
		static int frame;
		static readonly List<(double time, int frame, Action run)> due = new List<(double, int, Action)>();

		/// <summary>The old scene's objects go, with their coroutines and pending Invokes.</summary>
		public static void Open(int index)
		{
			pending = -1;
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			due.Clear();
			Application.loadedLevel = index;
			builder(index);
		}

		/// <summary>Runs one frame of dt seconds; true when it ended by opening a scene.</summary>
		public static bool Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var s in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			foreach (var s in scripts.Where(s => !s.started && Live(s)))
			{
				s.started = true;
				Call(s, "Start");
			}
			foreach (var s in scripts.Where(s => s.started && Live(s)))
				Call(s, "Update");
			foreach (var d in due.Where(d => time >= d.time && frame >= d.frame).ToList())
			{
				due.Remove(d);
				d.run();
			}
			Input.EndFrame();
			if (pending < 0)
				return false;
			Open(pending);
			return true;
		}

		static bool Live(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy;

		internal static void Call(MonoBehaviour script, string method) =>
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);

		/// <summary>Runs a coroutine up to its next yield and schedules the rest.</summary>
		internal static void Resume(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			if (routine.Current is WaitForSeconds wait)
				Later(wait.seconds, () => Resume(routine));
			else
				due.Add((time, frame + 1, () => Resume(routine)));
		}

		/// <summary>Runs after that many seconds of scaled time.</summary>
		internal static void Later(float seconds, Action run) => due.Add((time + seconds - 1e-6, 0, run));
	}
}
