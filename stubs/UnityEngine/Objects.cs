// Stand-in for the Unity engine (Unity is not on these machines and is not rebuilt): its objects,
// components and scripts, with only the members that src/ calls.
using System.Collections;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>`if (obj)` is false for null or destroyed objects.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			o.destroyed = true;
			SceneManager.objects.Remove(o as GameObject);
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform = new Transform();
		public readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			SceneManager.objects.Add(this);
		}

		public bool activeInHierarchy => active && !destroyed;
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Searches all of the open scene's objects, switched on or off.</summary>
		public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(routine);

		public void Invoke(string methodName, float time) => SceneManager.Later(time, () => SceneManager.Call(this, methodName));
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public class Transform
	{
		public Vector3 position;
		/// <summary>The direction the object faces, its local +Z axis.</summary>
		public Vector3 forward = new Vector3(0, 0, 1);

		public void LookAt(Vector3 target)
		{
			float d = Vector3.Distance(position, target);
			if (d > 0)
				forward = new Vector3((target.x - position.x) / d, (target.y - position.y) / d, (target.z - position.z) / d);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip now playing.</summary>
		public string clip;
		public void CrossFade(string animation) => clip = animation;
	}
}
