// Stands in for Unity's engine (UnityEngine), which cannot be had here: objects, components, the
// script lifecycle by method name, coroutines and Invoke, and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }

		// The active ones.
		public static T[] FindObjectsOfType<T> () where T : Component {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<T> ()).ToArray ();
		}

		public static void Destroy (Object o) { if (o != null) Engine.destroyQueue.Add (o); }
		/// <summary>
		/// Takes only a GameObject: a component throws a cast error here, whereas Unity keeps the
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }

		public static GameObject Instantiate (GameObject original) {
			return Instantiate (original, original.transform.position, original.transform.rotation);
		}

		// Copies the object, its children and every component's fields; references inside the copied
		// hierarchy point at the copies.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			Engine.building++;
			GameObject copy = Copy (original, null, map);
			// Private, non-serialized fields are copied too, where Unity's Instantiate clones only
			// serialized fields.
			foreach (var pair in map.Where (p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType (); t != typeof (MonoBehaviour) && t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue (pair.Key);
						f.SetValue (pair.Value, value is Object o && map.ContainsKey (o) ? map [o] : value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.building--;
			Engine.Activate (copy);
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map [original] = copy;
			map [original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.angle = original.transform.angle;
			foreach (Component c in original.components.Skip (1))
				map [c] = copy.AddComponent (c.GetType ());
			foreach (Transform child in original.transform)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (Engine.building == 0 && activeInHierarchy)
				Engine.Wake (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> () is T c)
					return c;
			return null;
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Engine.building > 0 || was == activeInHierarchy)
				return;
			if (was)
				Engine.Stop (this);
			else
				Engine.Activate (this);
		}

		/// <summary>
		/// Matches the exact name only; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) { StartCoroutine (routine, null); }

		// Started by its method's name: only such a start can be stopped by name.
		public void StartCoroutine (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator) m.Invoke (this, null), method);
		}

		void StartCoroutine (IEnumerator routine, string name) {
			var r = new Engine.Routine { owner = this, body = routine, name = name };
			Engine.routines.Add (r);
			Engine.Step (r);
		}

		public void StopCoroutine (IEnumerator routine) { Engine.routines.RemoveAll (r => r.body == routine); }

		public void StopCoroutine (string method) { Engine.routines.RemoveAll (r => r.owner == this && r.name == method); }

		public void Invoke (string method, float time) {
			Engine.routines.Add (new Engine.Routine { owner = this, method = method, at = Engine.time + time, frame = Engine.frame });
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		Transform parent_;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal float angle;

		public Transform parent { get { return parent_; } set { SetParent (value); } }

		public void SetParent (Transform p) {
			Vector3 pos = position;
			float rot = worldAngle;
			parent_?.children.Remove (this);
			parent_ = p;
			p?.children.Add (this);
			position = pos;
			worldAngle = rot;
		}

		float worldAngle {
			get { return angle + (parent_ == null ? 0 : parent_.worldAngle); }
			set { angle = value - (parent_ == null ? 0 : parent_.worldAngle); }
		}

		internal Vector3 lossyScale {
			get { return parent_ == null ? localScale : Vector3.Scale (parent_.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * Vector3.Scale (parent_.lossyScale, localPosition); }
			set {
				if (parent_ == null) {
					localPosition = value;
				} else {
					Vector3 s = parent_.lossyScale, v = new Quaternion (-parent_.worldAngle) * (value - parent_.position);
					localPosition = new Vector3 (v.x / s.x, v.y / s.y, s.z == 0 ? v.z : v.z / s.z);
				}
			}
		}

		public Quaternion rotation { get { return new Quaternion (worldAngle); } set { worldAngle = value.z; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { worldAngle = value.z; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Translate (Vector3 translation) { position += rotation * translation; }
		public Transform GetChild (int index) { return children [index]; }
		/// <summary>
		/// Searches direct children by exact name only; Unity also accepts a path.
		/// </summary>
		public Transform Find (string n) { return children.FirstOrDefault (c => c.name == n); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only X exists, so Host's key command accepts no other key, unlike Unity's full key list.
	/// </summary>
	public enum KeyCode { X }

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, up;
		internal static KeyCode? key;
		/// <summary>
		/// The button number is ignored, so every button reports the same state; Unity tells
		/// buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButtonUp (int button) { return up; }
		public static bool GetKeyDown (KeyCode k) { return key == k; }
	}

	public static class Screen {
		/// <summary>
		/// Writable so the host can size the screen; in Unity, width and height are read-only.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
	}

	// Kept in a file (PLAYERPREFS names it), so a later start sees what an earlier one saved.
	public static class PlayerPrefs {
		static string path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, string> prefs = File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('\t', 2)).ToDictionary (p => p [0], p => p [1])
			: new Dictionary<string, string> ();

		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static int GetInt (string key) { return prefs.TryGetValue (key, out string v) ? int.Parse (v) : 0; }
		public static string GetString (string key, string defaultValue) { return prefs.TryGetValue (key, out string v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }
		/// <summary>
		/// Writes the file on every set, where Unity holds changes in memory until Save or a normal
		/// quit. Ints and strings share one table, so GetInt on a non-numeric string throws.
		/// </summary>
		public static void SetString (string key, string value) { prefs [key] = value; Save (); }
		public static void Save () { File.WriteAllLines (path, prefs.Select (p => p.Key + "\t" + p.Value)); }
		public static void DeleteAll () { prefs.Clear (); Save (); }
	}

	// The host's part of the engine: it registers the scenes, sets the input and runs the frames.
	public static class Engine {
		public const float frameTime = 0.02f;
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static int building, frame;
		internal static double time;
		internal static int? sceneToLoad;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method, name;
			public double at;
			public int frame;
		}

		public static void SetInput (bool down, bool up, Vector3 position, KeyCode? key = null) {
			Input.down = down;
			Input.up = up;
			Input.mousePosition = position;
			Input.key = key;
		}

		public static void Frame () {
			frame++;
			// Every frame lasts exactly frameTime times timeScale of game time, where Unity
			// measures real frame time.
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			var scripts = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour m in scripts.Where (Live))
				if (!m.started && (m.started = true))
					Call (m, "Start");
			foreach (MonoBehaviour m in scripts.Where (Live))
				Call (m, "Update");
			foreach (Routine r in routines.ToList ())
				if (routines.Contains (r) && frame > r.frame && time >= r.at - 1e-4)
					Step (r);
			// Physics runs once a frame, after Update and coroutines, while Unity steps physics on
			// its own fixed clock before Update.
			Physics2D.Step ();
			foreach (Animator a in Object.FindObjectsOfType<Animator> ().Where (a => a.enabled))
				a.Tick ();
			Input.down = Input.up = false;
			Input.key = null;
			EndOfFrame ();
		}

		// Destroys everything, the objects kept across loads too: a fresh start for a test.
		public static void Reset () {
			objects.ForEach (o => destroyQueue.Add (o));
			routines.Clear ();
			Time.timeScale = 1;
			EndOfFrame ();
		}

		static bool Live (Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Step (Routine r) {
			if (r.method != null) {
				routines.Remove (r);
				Call (r.owner, r.method);
			} else if (!Run (() => r.body.MoveNext ())) {
				routines.Remove (r);
			} else {
				r.frame = frame;
				r.at = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
			}
		}

		static bool Run (Func<bool> action) {
			try {
				return action ();
			} catch (Exception e) {
				Debug.LogError ((e.InnerException ?? e).ToString ());
				return false;
			}
		}

		internal static void Call (Component c, string method, params object[] args) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Run (() => { m.Invoke (c, args); return true; });
		}

		internal static void Send (GameObject o, string method, params object[] args) {
			foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour> ().ToList ())
				if (!m.destroyed)
					Call (m, method, args);
		}

		internal static void Wake (Component c) {
			if (c is Animator a)
				a.clipTime = -1;
			if (c is MonoBehaviour m && !m.destroyed) {
				if (!m.awoken && (m.awoken = true))
					Call (m, "Awake");
				if (m.enabled && m.gameObject.activeInHierarchy)
					Call (m, "OnEnable");
			}
		}

		internal static void Activate (GameObject o) {
			if (!o.activeInHierarchy)
				return;
			o.components.ToList ().ForEach (Wake);
			foreach (Transform child in o.transform)
				Activate (child.gameObject);
		}

		internal static void Stop (GameObject o) {
			routines.RemoveAll (r => r.owner.gameObject == o);
			foreach (Transform child in o.transform)
				Stop (child.gameObject);
		}

		static void Kill (GameObject o) {
			foreach (Transform child in o.transform)
				Kill (child.gameObject);
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			routines.RemoveAll (r => r.owner.gameObject == o);
			objects.Remove (o);
		}

		static void EndOfFrame () {
			foreach (Object o in destroyQueue.ToList ()) {
				if (o is GameObject g && !g.destroyed) {
					g.transform.parent = null;
					Kill (g);
				} else if (o is Component c) {
					c.gameObject.components.Remove (c);
					c.destroyed = true;
					routines.RemoveAll (r => r.owner == c);
				}
			}
			destroyQueue.Clear ();
			if (sceneToLoad is int n) {
				sceneToLoad = null;
				objects.Where (o => o.transform.parent == null && !o.kept).ToList ().ForEach (Kill);
				int before = objects.Count;
				building++;
				scenes [n] ();
				building--;
				objects.Skip (before).Where (o => o.transform.parent == null).ToList ().ForEach (Activate);
			}
		}
	}
}
