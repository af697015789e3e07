// A plain stand-in for the UnityEngine members that the game's screens, the example and the tests
// call. It is not Unity and draws nothing: game objects live in memory, and Engine.run, which Unity
// does not have, runs the frames. A parent counts only for activeInHierarchy; all else looks at an
// object's own active flag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value == active) {
				return;
			}
			active = value;
			// Deactivating calls no OnDisable here, unlike Unity, though dropping the routines
			// matches Unity stopping coroutines.
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ()) {
				if (value) {
					b.wake ();
				} else {
					b.routines.Clear ();
				}
			}
		}

		// Components added before the first frame wake on it, as a loaded scene's objects do.
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (active && Engine.frame_count > 0 && c is MonoBehaviour) {
				(c as MonoBehaviour).wake ();
			}
			return c;
		}

		public T GetComponent<T> ()
		{
			T [] found = GetComponents<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}

		public T [] GetComponents<T> ()
		{
			return components.FindAll (c => c is T).ConvertAll (c => (T) (object) c).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that no active object has gives null, as in Unity, and so does an undefined
			// tag, unlike Unity, which throws.
			return all.Find (o => o.active && o.tag == tag);
		}

		public void SendMessage (string methodName)
		{
			send (methodName, new object [0]);
		}

		public void SendMessage (string methodName, object value)
		{
			send (methodName, new object [] { value });
		}

		// Calls the method of that name on every component that has one, and prints the message.
		void send (string method, object [] args)
		{
			List<KeyValuePair<Component, MethodInfo>> receivers = new List<KeyValuePair<Component, MethodInfo>> ();
			foreach (Component c in components) {
				MethodInfo m = MonoBehaviour.method (c, method, args.Length);
				if (m != null) {
					receivers.Add (new KeyValuePair<Component, MethodInfo> (c, m));
				}
			}
			// With no receiver this only prints a line, where Unity's default logs an error.
			Console.WriteLine ("message " + method + (args.Length > 0 ? " (" + args [0] + ")" : "") + " to " + name
				+ (receivers.Count == 0 ? ": no receiver" : ""));
			foreach (KeyValuePair<Component, MethodInfo> r in receivers) {
				r.Value.Invoke (r.Key, args);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Transform : Component
	{
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Animator : Behaviour
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Routine> routines = new List<Routine> ();
		internal bool awake, started;

		internal static MethodInfo method (object target, string name, int arguments)
		{
			foreach (MethodInfo m in target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (m.Name == name && m.GetParameters ().Length == arguments) {
					return m;
				}
			}
			return null;
		}

		internal object call (string name)
		{
			MethodInfo m = method (this, name, 0);
			return m == null ? null : m.Invoke (this, null);
		}

		internal void wake ()
		{
			if (!awake) {
				awake = true;
				call ("Awake");
			}
			call ("OnEnable");
		}

		// Runs the routine to its first yield at once; the frames run the rest.
		public void StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			if (r.step ()) {
				routines.Add (r);
			}
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator) call (methodName));
		}
	}

	internal class Routine
	{
		public IEnumerator body;
		public float wait;

		public bool step ()
		{
			if (!body.MoveNext ()) {
				return false;
			}
			WaitForSeconds w = body.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, such as a nested IEnumerator, waits one frame
			// here, unlike Unity, which runs a nested one to its end first.
			wait = w == null ? 0 : w.seconds;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Not Unity's: runs the frames of the given seconds, 64 a second (a step that floats hold
	/// exactly). Each frame wakes what waits for it, starts, updates, then resumes coroutines.
	/// </summary>
	public static class Engine
	{
		public const float frame_time = 1f / 64;
		internal static int frame_count;

		public static void run (float seconds)
		{
			for (int i = Mathf.RoundToInt (seconds / frame_time); i > 0; i--) {
				frame_count++;
				List<MonoBehaviour> live = new List<MonoBehaviour> ();
				foreach (GameObject o in GameObject.all.ToArray ()) {
					if (o.activeSelf) {
						live.AddRange (o.GetComponents<MonoBehaviour> ());
					}
				}
				foreach (MonoBehaviour b in live) {
					if (!b.awake) {
						b.wake ();
					}
				}
				foreach (MonoBehaviour b in live) {
					if (b.enabled && !b.started) {
						b.started = true;
						b.call ("Start");
					}
				}
				foreach (MonoBehaviour b in live) {
					if (b.enabled && b.gameObject.activeSelf) {
						b.call ("Update");
					}
				}
				foreach (MonoBehaviour b in live) {
					foreach (Routine r in b.routines.ToArray ()) {
						r.wait -= Time.deltaTime;
						if (r.wait <= 0 && !r.step ()) {
							b.routines.Remove (r);
						}
					}
				}
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// This is fixed, unlike Unity's, which is the measured frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.frame_time * timeScale; } }
	}

	public static class Mathf
	{
		public static float Floor (float f)
		{
			return (float) Math.Floor (f);
		}

		public static int FloorToInt (float f)
		{
			return (int) Math.Floor (f);
		}

		public static int RoundToInt (float f)
		{
			return (int) Math.Round (f);
		}

		public static float Pow (float f, float p)
		{
			return (float) Math.Pow (f, p);
		}

		public static float Abs (float f)
		{
			return Math.Abs (f);
		}
	}

	// Saved data, kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object v;
			return saved.TryGetValue (key, out v) && v is int ? (int) v : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object v;
			return saved.TryGetValue (key, out v) && v is string ? (string) v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			saved [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			saved [key] = value;
		}

		public static void SetString (string key, string value)
		{
			saved [key] = value;
		}

		public static void DeleteAll ()
		{
			saved.Clear ();
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			// This only prints the address, where Unity opens it.
			Console.WriteLine ("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Sprite
	{
		public string name;
	}
}
