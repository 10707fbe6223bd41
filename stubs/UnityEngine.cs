// Stand-in for the Unity 3.x engine API (UnityEngine.dll): just the members the game scripts call, plus a tiny host loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Camera camera => gameObject.camera;
		public AudioSource audio => (AudioSource)gameObject.GetComponent(typeof(AudioSource));
		public Component GetComponent(string typeName) => gameObject.GetComponent(typeName);
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(routine);
	}

	public class GameObject
	{
		public string name;
		public string tag;
		public bool active = true;
		public Transform transform;
		public Renderer renderer;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
			// Every object also gets an enabled Renderer here, whereas in Unity a new GameObject
			// holds only a Transform.
			renderer = AddComponent<Renderer>();
		}

		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public GameObject gameObject => this;

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c));
		public Component GetComponent(string name) => components.FirstOrDefault(c => c.GetType().Name == name);

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (var o in Host.objects.ToList())
				if (o.transform.parent == transform)
					o.SetActiveRecursively(state);
		}

		/// <summary>
		/// Inactive objects match too, whereas Unity's GameObject.Find returns only active ones.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// Inactive objects match and an undefined tag gives null, whereas Unity searches only
		/// active objects and throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 position;
		public Transform parent;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Component
	{
		public int pixelWidth;
		public int pixelHeight;
		public float aspect => (float)pixelWidth / pixelHeight;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				// An unknown clip gets a new state with length 1, whereas Unity's indexer returns
				// null for a clip the component lacks.
				if (!states.TryGetValue(clip, out var s))
					states[clip] = s = new AnimationState();
				return s;
			}
		}

		/// <summary>
		/// Only marks the state enabled, and its time never advances; Unity plays the clip over the
		/// following frames.
		/// </summary>
		public void Play(string clip) => this[clip].enabled = true;
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length = 1f;
		public bool enabled;
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true from then on, whereas Unity clears it when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class ParticleSystem : Component {}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) {}
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
	}

	public class YieldInstruction {}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction {}

	public static class Time
	{
		public static float time;
		public static float timeSinceLevelLoad;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string path;

		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0f;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();

		// Host side: the engine's own persistence, not Unity API.
		public static void Load(string file)
		{
			path = file;
			prefs.Clear();
			if (!File.Exists(file))
				return;
			foreach (var line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (eq < 0)
					continue;
				string key = line.Substring(0, eq), value = line.Substring(eq + 1);
				if (value.Contains('.'))
					prefs[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
			}
		}

		public static void Save()
		{
			if (path == null)
				return;
			var lines = prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + Format(p.Value));
			File.WriteAllLines(path, lines);
		}

		static string Format(object value)
		{
			if (value is float f)
			{
				string s = f.ToString(CultureInfo.InvariantCulture);
				return s.Contains('.') ? s : s + ".0";
			}
			return ((int)value).ToString(CultureInfo.InvariantCulture);
		}

		internal static void Forget()
		{
			prefs.Clear();
			path = null;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isEditor;
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName = "Stand-in GPU";
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	// Host side, NOT Unity API: owns the scene objects and plays the engine's frame loop and coroutines.
	public static class Host
	{
		class Waiting
		{
			public IEnumerator routine;
			public float due;
		}

		public static List<GameObject> objects = new List<GameObject>();
		static List<Waiting> waiting = new List<Waiting>();
		static List<IEnumerator> endOfFrame = new List<IEnumerator>();

		public static void Reset()
		{
			objects.Clear();
			waiting.Clear();
			endOfFrame.Clear();
			Time.time = Time.timeSinceLevelLoad = 0f;
			PlayerPrefs.Forget();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void StartScene()
		{
			var scene = objects.Where(o => o.active).ToList();
			foreach (var o in scene)
			{
				var behaviours = Behaviours(o);
				foreach (var b in behaviours)
					Call(b, "Awake");
				foreach (var b in behaviours)
					Call(b, "OnEnable");
			}
			foreach (var o in scene.Where(o => o.active))
				foreach (var b in Behaviours(o))
					if (Call(b, "Start") is IEnumerator routine)
						StartCoroutine(routine);
		}

		internal static void StartCoroutine(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			if (routine.Current is WaitForEndOfFrame)
				endOfFrame.Add(routine);
			else if (routine.Current is WaitForSeconds s)
				waiting.Add(new Waiting { routine = routine, due = Time.time + s.seconds });
			else
				waiting.Add(new Waiting { routine = routine, due = float.MinValue });
		}

		public static void Frame(float dt)
		{
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			foreach (var w in waiting.ToList())
				if (Time.time >= w.due)
				{
					waiting.Remove(w);
					StartCoroutine(w.routine);
				}
			// Only LateUpdate runs each frame; Unity also calls Update on enabled behaviours.
			foreach (var o in objects.ToList())
				if (o.active)
					foreach (var b in Behaviours(o))
						Call(b, "LateUpdate");
			var due = endOfFrame.ToList();
			endOfFrame.Clear();
			foreach (var routine in due)
				StartCoroutine(routine);
		}

		public static void Run(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds * 30f);
			for (int i = 0; i < frames; i++)
				Frame(1f / 30f);
		}

		static List<MonoBehaviour> Behaviours(GameObject o) => o.components.OfType<MonoBehaviour>().ToList();

		static object Call(MonoBehaviour b, string method)
		{
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m?.Invoke(b, null);
		}
	}
}
