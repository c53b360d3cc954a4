// A plain stand-in for the Unity engine, not the engine: only what src/, the example and the tests
// call. One static scene, PlayerPrefs in memory, and Engine.Play, the loop that plays frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				GameObject.scene.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}

		// The active objects of the scene, and the components on them.
		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.Prepend<Object>(go)).OfType<T>().ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { internal bool started; }
	public class Transform : Component { public Vector3 position; public Transform parent; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public GameObject gameObject => this;
		public Renderer renderer => GetComponent<Renderer>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Call(c, "Awake");
			return c;
		}

		// Calls the method of that name, public or not, on each component of this object.
		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray()) Call(c, method, value);
		}

		internal static void Call(Component c, string method, object value = null)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && c) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// The engine's loop, for the host to call.
	public static class Engine
	{
		public const float frameTime = 0.02f;

		// Plays frames for the given seconds, at least one: each starts the scripts on active objects
		// that have not started, then calls every Update.
		public static void Play(float seconds)
		{
			for (int n = Math.Max(1, (int)Math.Round(seconds / frameTime)); n > 0; n--)
			{
				Time.deltaTime = frameTime * Time.timeScale;
				MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
				foreach (MonoBehaviour b in live)
					if (!b.started && b) { b.started = true; GameObject.Call(b, "Start"); }
				foreach (MonoBehaviour b in live)
					if (b && b.gameObject.activeInHierarchy) GameObject.Call(b, "Update");
			}
		}
	}

	public static class Time { public static float deltaTime, timeScale = 1; }
	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Resources { public static void UnloadUnusedAssets() { } }
	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		// The level last asked for, for the host to build: scene files are not here.
		public static string requestedLevel, openedURL;

		public static void LoadLevel(int index) => LoadLevel(index.ToString());

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.scene.ToArray()) Object.Destroy(go);
			requestedLevel = name;
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + (openedURL = url));
	}
}
