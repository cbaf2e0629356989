// Stand-in for the Unity engine (UnityEngine): the built-in components (camera, physics, animation,
// sound, drawing) and the Android Java bridge, each doing in the plainest form what Unity does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		/// <summary>
		/// The ray here is always orthographic, built from orthographicSize and the screen's
		/// aspect, and WorldToScreenPoint matches it. fieldOfView is never used, whereas Unity
		/// projects in perspective unless the camera is set orthographic.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 offset = new Vector3((p.x / Screen.width * 2 - 1) * HalfWidth, (p.y / Screen.height * 2 - 1) * orthographicSize, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / HalfWidth + 1) / 2 * Screen.width, (v.y / orthographicSize + 1) / 2 * Screen.height, v.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public class Collider : Component
	{
	}

	/// <summary>An axis-aligned box from the object's position, size and scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// The box moves and scales with the object but never turns with it, unlike Unity's
		/// BoxCollider, which follows rotation.
		/// </summary>
		internal Vector3 Min { get { return transform.position - Vector3.Scale(transform.lossyScale, size) / 2; } }
		internal Vector3 Max { get { return transform.position + Vector3.Scale(transform.lossyScale, size) / 2; } }

		internal bool Overlaps(BoxCollider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		internal float? Hit(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 mn = Min, mx = Max;
			float[] lo = { Math.Min(mn.x, mx.x), Math.Min(mn.y, mx.y), Math.Min(mn.z, mx.z) }, hi = { Math.Max(mn.x, mx.x), Math.Max(mn.y, mx.y), Math.Max(mn.z, mx.z) };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) return null; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : (float?)null;
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		readonly HashSet<BoxCollider> touching = new HashSet<BoxCollider>();

		/// <summary>
		/// The body moves by velocity alone, with no gravity, drag or collision response, and
		/// reports only OnCollisionEnter when boxes begin to overlap. Unity applies gravity by
		/// default and also has stay and exit messages.
		/// </summary>
		internal void Move()
		{
			transform.position = transform.position + velocity * Time.deltaTime;
			BoxCollider own = GetComponent<BoxCollider>();
			if (own == null) return;
			foreach (BoxCollider other in Engine.Live().Where(g => g.transform.root != transform.root).SelectMany(g => g.GetComponents<BoxCollider>()).ToList())
			{
				if (!own.Overlaps(other)) { touching.Remove(other); continue; }
				if (!touching.Add(other)) continue;
				Engine.Send(gameObject, "OnCollisionEnter", new object[] { new Collision { collider = other } }, false);
				Engine.Send(other.gameObject, "OnCollisionEnter", new object[] { new Collision { collider = own } }, false);
			}
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (BoxCollider box in Engine.Live().SelectMany(g => g.GetComponents<BoxCollider>()))
			{
				float? t = box.Hit(ray);
				if (t.HasValue && t.Value <= maxDistance && t.Value < hit.distance) hit = new RaycastHit { collider = box, distance = t.Value };
			}
			return hit.collider != null;
		}

		internal static void Step()
		{
			foreach (Rigidbody body in Engine.Live().SelectMany(g => g.GetComponents<Rigidbody>()))
				if (!body.isKinematic && !body.destroyed) body.Move();
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
		public WrapMode wrapMode;
		internal float time;
		internal bool playing;
	}

	/// <summary>Named states that the host adds; time runs by deltaTime times speed.</summary>
	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		readonly List<string> queue = new List<string>();

		public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public bool isPlaying { get { return states.Any(s => s.playing); } }
		public bool IsPlaying(string name) { return this[name] != null && this[name].playing; }
		public string Playing { get { return states.FirstOrDefault(s => s.playing)?.name; } }

		public bool Play(string name)
		{
			queue.Clear();
			return Start(name);
		}

		bool Start(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState s in states) if (s != state) s.playing = false;
			if (!state.playing) state.time = 0;
			state.playing = true;
			return true;
		}

		/// <summary>
		/// There is no blending here: the state switches at once, as with Play, whereas Unity fades
		/// between states.
		/// </summary>
		public void CrossFade(string name) { Play(name); }

		public void PlayQueued(string name, QueueMode mode)
		{
			// The queue mode is ignored, and the name always waits until no state is playing.
			if (isPlaying) queue.Add(name);
			else Play(name);
		}

		public void Stop()
		{
			queue.Clear();
			foreach (AnimationState s in states) { s.playing = false; s.time = 0; }
		}

		internal void Tick()
		{
			foreach (AnimationState s in states.Where(s => s.playing))
			{
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length && s.wrapMode != WrapMode.Loop) s.playing = false;
			}
			if (!isPlaying && queue.Count > 0)
			{
				string next = queue[0];
				queue.RemoveAt(0);
				Start(next);
			}
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>The speaker: playing prints the object and the clip.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;

		public void Play() { PlayOneShot(clip); }
		/// <summary>A sound here is a printed line, so there is nothing left playing to stop.</summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip sound) { Console.WriteLine("[sound] " + name + ": " + (sound ? sound.name : "(no clip)")); }

		/// <summary>Plays on an object of its own at the point, which outlives the caller; the printed line is the whole sound, so it goes at once.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource>().PlayOneShot(clip);
			Object.Destroy(go);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name, rect = rect, textureRect = rect };
		}
	}

	public class Renderer : Component
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public static class GUI
	{
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<(Rect position, Texture2D image)> drawn = new List<(Rect, Texture2D)>();
		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add((position, image)); }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();
		public static void DrawLine(Vector3 from, Vector3 to) { lines.Add((from, to, color)); }
	}

	/// <summary>There is no JVM here: the Java calls are printed.</summary>
	public class AndroidJavaObject
	{
		internal readonly string javaName;
		internal AndroidJavaObject(string javaName) { this.javaName = javaName; }
		public void Call(string methodName, params object[] args) { Console.WriteLine("[java] " + javaName + "." + methodName + "()"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(javaName + "." + methodName + "()") : default(T);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
}
