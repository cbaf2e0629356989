// Stand-in for the Unity engine (UnityEngine): the player loop that the host drives (scene loads,
// life cycle, frames, coroutines), and the static services: Time, Application, Input, Screen,
// PlayerPrefs, Debug and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: what Unity's player does between the scripts' calls.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> lifecycle = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		public static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		internal static void Activated(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (GameObject g in Tree(go)) if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) Awaken(c);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in Tree(go).SelectMany(g => g.components))
			{
				StopCoroutines(c);
				// No OnDisable is called here, whereas Unity calls it on deactivation.
				if (c is MonoBehaviour m) m.enabledNow = false;
			}
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || m.destroyed) return;
			if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
			if (!m.enabledNow && m.gameObject.activeInHierarchy) { m.enabledNow = true; Call(m, "OnEnable"); }
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				if (m != null) return m;
			}
			return null;
		}

		static object Invoke(MethodInfo method, object target, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
		}

		static void Call(MonoBehaviour m, string name)
		{
			if (!lifecycle.TryGetValue((m.GetType(), name), out MethodInfo method))
				lifecycle[(m.GetType(), name)] = method = Find(m.GetType(), name, 0);
			if (method != null) Invoke(method, m, null);
		}

		/// <summary>SendMessage: calls the method on each script of an active object and returns the last result.</summary>
		public static object Send(GameObject go, string name, object[] args, bool requireReceiver)
		{
			object result = null;
			bool received = false;
			if (!go.activeInHierarchy) return null;
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
			{
				int count = args == null ? 0 : args.Length;
				MethodInfo method = Find(m.GetType(), name, count) ?? (count == 0 ? Find(m.GetType(), name, 1) : null);
				if (method == null) continue;
				object[] values = method.GetParameters().Select((p, i) => i < count ? Convert(args[i], p.ParameterType) : null).ToArray();
				result = Invoke(method, m, values);
				received = true;
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return result;
		}

		static object Convert(object value, Type type)
		{
			if (value is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			if (value is IConvertible && !type.IsInstanceOfType(value)) return System.Convert.ChangeType(value, type);
			return value;
		}

		internal static void StopCoroutines(Component owner) { coroutines.RemoveAll(c => c.owner == owner); }

		internal static void LoadLevel(string name)
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Object.Destroy(go);
			loading = true;
			try { Application.levels[name](); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) foreach (Component c in go.components.ToList()) Awaken(c);
		}

		/// <summary>Runs one frame of 1/60 s: Start, physics, Update, coroutines, animations, OnGUI.</summary>
		public static void Frame()
		{
			// deltaTime is a fixed 1/60 s times timeScale, so a timeScale of 0.5 gives 1/120 s; in
			// Unity it is the measured length of the frame.
			Time.deltaTime = Time.timeScale / 60f;
			List<MonoBehaviour> scripts = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour m in scripts)
				if (Alive(m) && !m.started) { m.started = true; Call(m, "Start"); }
			// Physics moves once per frame, ahead of Update, where Unity runs it on its own fixed
			// timestep. No FixedUpdate or LateUpdate is called here.
			Physics.Step();
			foreach (MonoBehaviour m in scripts) if (Alive(m)) Call(m, "Update");
			foreach (Coroutine c in coroutines.ToList()) if (coroutines.Contains(c)) c.Tick();
			foreach (Animation a in Live().SelectMany(g => g.GetComponents<Animation>())) a.Tick();
			GUI.drawn.Clear();
			foreach (MonoBehaviour m in scripts) if (Alive(m)) Call(m, "OnGUI");
			Input.EndFrame();
		}

		/// <summary>Runs frames for that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		static bool Alive(MonoBehaviour m) { return !m.destroyed && m.gameObject.activeInHierarchy; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float wait;

		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) { Engine.coroutines.Remove(this); return; }
			// Only WaitForSeconds delays here. Any other yielded value resumes the next frame,
			// including a yielded coroutine, which Unity waits to finish.
			wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
		}

		internal void Tick()
		{
			wait -= Time.deltaTime;
			if (wait <= 1e-5f) Step();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>The scene builders that LoadLevel calls, registered by the host.</summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		static bool mouseWasHeld;
		static HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode>();

		/// <summary>
		/// The button index is ignored, so every mouse button reads as the one held state.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseWasHeld; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysWereHeld.Contains(key) && !keysHeld.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame()
		{
			mouseWasHeld = mouseHeld;
			keysWereHeld = new HashSet<KeyCode>(keysHeld);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1136 by 640, whereas Unity reports the device's size.
		/// </summary>
		public static int width = 1136, height = 640;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static PlayerPrefs()
		{
			if (!File.Exists(file)) return;
			foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')))
				values[f[0]] = f[1] == "i" ? int.Parse(f[2]) : (object)f[2];
		}

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); File.Delete(file); }

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}

		/// <summary>Every key and value, for the host's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return values.OrderBy(p => p.Key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources
	{
		/// <summary>A clip for Resources/PATH.wav in the program's folder, else null.</summary>
		public static Object Load(string path, Type type)
		{
			if (type != typeof(AudioClip) || !File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav"))) return null;
			return new AudioClip { name = Path.GetFileName(path) };
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public enum KeyCode { None, Space, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum WrapMode { Default, Once, Loop }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum ScreenOrientation { Unknown, LandscapeLeft }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum AudioRolloffMode { Logarithmic, Linear }
}
