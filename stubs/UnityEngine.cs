// Stand-in for the Unity engine, not the engine: only the members that the scripts, the example
// and the tests call. A frame is 0.02 s; Engine.Run plays frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		// Objects test as bools, true when they exist.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null);

		// A copy named as Unity names it, added to the scene.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject (original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Debug.Log ("instantiated " + copy.name);
			return copy;
		}
	}

	public class GameObject : Object {
		// The objects of the loaded scene.
		public static List<GameObject> scene = new List<GameObject> ();
		public string name, tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, Transform parent = null) {
			this.name = name;
			transform = new Transform { gameObject = this, parent = parent };
			scene.Add (this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;
		// The object and every object below it.
		public void SetActiveRecursively (bool value) {
			foreach (var o in scene.Where (o => o.IsBelow (this)))
				o.activeSelf = value;
		}
		bool IsBelow (GameObject o) => ReferenceEquals (this, o) || transform.parent != null && transform.parent.gameObject.IsBelow (o);
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		// Only objects active in the hierarchy are found.
		public static GameObject Find (string name) => scene.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public string tag => gameObject.tag;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			void Tick () { Engine.Send (this, methodName); Engine.After (repeatRate, Tick); }
			Engine.After (time, Tick);
		}
		public void StartCoroutine (string methodName) => Engine.Resume ((IEnumerator) Engine.Send (this, methodName));
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// A circle collider; a trigger calls OnTriggerEnter2D on its object's scripts.
	public class Collider2D : Component {
		public float radius;
		public bool isTrigger;
		internal bool Overlaps (Vector3 p, float r) =>
			Math.Sqrt (Math.Pow (p.x - transform.position.x, 2) + Math.Pow (p.y - transform.position.y, 2)) <= radius + r;
	}

	public static class Physics2D {
		// The first collider on a layer in the mask within the radius, else null.
		public static Collider2D OverlapCircle (Vector3 point, float radius, LayerMask layerMask) =>
			Engine.Active<Collider2D> ().FirstOrDefault (c => (layerMask.value >> c.gameObject.layer & 1) == 1 && c.Overlaps (point, radius));
	}

	public class AudioSource : Component {
		public void Play () => Debug.Log ("sound: " + gameObject.name);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public static class Random {
		static System.Random rng = new System.Random ();
		public static float Range (float min, float max) => min + (float) rng.NextDouble () * (max - min);
		public static int Range (int min, int max) => rng.Next (min, max);
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => ints.GetValueOrDefault (key, defaultValue);
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Debug {
		// Every logged line, for the tests to read.
		public static List<string> log = new List<string> ();
		public static void Log (object message) {
			log.Add (message.ToString ());
			Console.WriteLine (message);
		}
	}

	public static class Time {
		internal static int frame, levelFrame;
		public static float time => frame * 0.02f;
		public static float timeSinceLevelLoad => (frame - levelFrame) * 0.02f;
	}

	// The host's part: frames, the scripts' lifecycle, invokes, coroutines, triggers.
	public static class Engine {
		static List<(float due, Action act)> timers = new List<(float, Action)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		public static void Run (float seconds) {
			for (int n = (int) Math.Round (seconds / 0.02f); n > 0; n--)
				Frame ();
		}
		static void Frame () {
			if (SceneManager.pending != null)
				Load ();
			var scripts = Active<MonoBehaviour> ();
			foreach (var s in scripts.Where (s => !s.started)) {
				s.started = true;
				Send (s, "Start");
			}
			scripts.ForEach (s => Send (s, "FixedUpdate"));
			Triggers ();
			scripts.ForEach (s => Send (s, "Update"));
			var due = timers.FindAll (t => t.due <= Time.timeSinceLevelLoad);
			timers.RemoveAll (due.Contains);
			due.ForEach (t => t.act ());
			Time.frame++;
		}
		// The old scene goes with its invokes and coroutines; the hook builds the new one.
		static void Load () {
			GameObject.scene.Clear ();
			timers.Clear ();
			touching.Clear ();
			Time.levelFrame = Time.frame;
			var name = SceneManager.loaded = SceneManager.pending;
			SceneManager.pending = null;
			Console.WriteLine ("scene " + name);
			SceneManager.build (name);
		}
		static void Triggers () {
			var colliders = Active<Collider2D> ();
			foreach (var t in colliders.Where (c => c.isTrigger))
				foreach (var c in colliders.Where (c => !ReferenceEquals (c.gameObject, t.gameObject))) {
					if (!t.Overlaps (c.transform.position, c.radius))
						touching.Remove ((t, c));
					else if (touching.Add ((t, c)))
						t.gameObject.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Send (s, "OnTriggerEnter2D", c));
				}
		}
		internal static List<T> Active<T> () =>
			GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToList ();
		internal static void After (float delay, Action act) => timers.Add ((Time.timeSinceLevelLoad + delay, act));
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				After ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume (routine));
		}
		// Calls a script's message by name.
		internal static object Send (MonoBehaviour s, string method, params object[] args) =>
			s.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (s, args);
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The host's hook that builds a scene, and the scene loaded now.
		public static Action<string> build;
		public static string loaded;
		internal static string pending;
		// Takes effect at the start of the next frame.
		public static void LoadScene (string sceneName) => pending = sceneName;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
