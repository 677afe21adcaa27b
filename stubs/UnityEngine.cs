// Stand-in for the Unity engine (UnityEngine): objects, components, messages, invokes, coroutines,
// scene loading and 2D triggers, stepped frame by frame by a host program through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || (!a && !b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object x ? this == x : o == null && !this; }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }

		public static void Destroy (Object o, float t = 0f)
		{
			if (o) Engine.destroys.Add (new KeyValuePair<Object, float> (o, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			// Unity keeps only a root object, or a component on one, and otherwise warns; this
			// stub keeps the whole root of whatever it is given.
			go.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: a component passed in throws an invalid cast,
			// while Unity would copy its object and return the copied component.
			GameObject copy = Engine.Copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!Engine.building) Engine.Awaken (copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public Transform transform { get; internal set; }
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; internal set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			// Every object gets a RectTransform in this stub, where Unity gives an object made
			// this way a plain Transform.
			transform = new RectTransform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Activation here only runs a pending Awake; Unity would also call OnEnable, and
			// OnDisable when the object is deactivated.
			activeSelf = value;
			if (value && !Engine.building) Engine.Awaken (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building) Engine.Awaken (this);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> () where T : class
		{
			// Inactive children are included, while Unity's form of this call without arguments
			// skips them.
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public static GameObject Find (string name)
		{
			// Only a whole name matches here; Unity also accepts a slash-separated path.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () where T : class { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : class { return gameObject.GetComponentsInChildren<T> (); }
		internal virtual Component Clone () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		Vector3 local;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string n) { return children.FirstOrDefault (c => c.name == n); }
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 position {
			// World position is the sum of the parent positions, ignoring the parent's rotation
			// and scale, which Unity applies.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void SetParent (Transform p)
		{
			Vector3 world = position;
			if (parent != null) parent.children.Remove (this);
			parent = p;
			if (p != null) p.children.Add (this);
			position = world;
		}

		public void SetSiblingIndex (int index)
		{
			// A root transform has no parent, so this throws, while Unity reorders root objects.
			parent.children.Remove (this);
			parent.children.Insert (index, this);
		}

		internal override Component Clone ()
		{
			Transform t = (Transform)base.Clone ();
			t.children = new List<Transform> ();
			t.parent = null;
			return t;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// A plain field: setting it does not move position, and a tween of it changes only this
		/// value, unlike Unity.
		/// </summary>
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal string method;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string method, float time) { InvokeRepeating (method, time, -1f); }

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = method, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string method)
		{
			Engine.invokes.RemoveAll (c => c.owner == this && c.method == method);
		}

		public Coroutine StartCoroutine (string method)
		{
			Coroutine c = StartCoroutine ((IEnumerator)Engine.Send (this, method));
			c.method = method;
			return c;
		}

		/// <summary>Stops the coroutines this behaviour started by that method's name.</summary>
		public void StopCoroutine (string method)
		{
			Engine.routines.RemoveAll (c => c.owner == this && c.method == method);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Engine.Resume (c)) Engine.routines.Add (c);
			return c;
		}

		internal override Component Clone ()
		{
			MonoBehaviour m = (MonoBehaviour)base.Clone ();
			m.awoken = m.started = false;
			return m;
		}
	}

	/// <summary>What the host calls: it builds scenes, steps frames and presses keys.</summary>
	public static class Engine
	{
		internal class Call { public MonoBehaviour owner; public string method; public float due, repeat; }

		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static Action<string> Print = Console.WriteLine;
		public static bool QuitRequested;
		public static IEnumerable<GameObject> Objects { get { return objects.ToList (); } }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		internal static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		internal static readonly List<Action<float>> ticks = new List<Action<float>> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		internal static bool building;
		internal static string pendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static void Log (string line) { Print (line); }

		public static void Press (KeyCode key) { keys.Add (key); }

		/// <summary>Takes a host-built object out of the scene, to be copied by Instantiate.</summary>
		public static void Prefab (GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform> ()) objects.Remove (t.gameObject);
		}

		/// <summary>Clears every object and all engine state (a fresh start, for tests).</summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToList ()) Remove (o);
			invokes.Clear (); routines.Clear (); destroys.Clear (); ticks.Clear (); keys.Clear (); touching.Clear ();
			pendingLevel = null; QuitRequested = false;
			Time.time = 0f; Time.timeScale = 1f; AudioListener.pause = false;
			Application.loadedLevelName = null;
			Social.Clear ();
		}

		public static void LoadLevel (string name)
		{
			pendingLevel = null;
			foreach (GameObject o in objects.ToList ())
				if (!o.transform.root.gameObject.kept) Remove (o);
			Application.loadedLevelName = name;
			building = true;
			try { Scenes [name] (); } finally { building = false; }
			foreach (GameObject o in objects.ToList ()) Awaken (o);
			DestroyDue ();
			Print ("scene: " + name);
		}

		/// <summary>One frame of dt seconds: physics, Start, Update, invokes, coroutines, tweens, then the end of the frame.</summary>
		public static void Step (float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Physics ();
			foreach (MonoBehaviour m in Live ().ToList ()) {
				if (!m.started && m.awoken && Running (m)) { m.started = true; Send (m, "Start"); }
			}
			Broadcast ("Update");
			foreach (Call c in invokes.ToList ()) {
				if (!invokes.Contains (c) || c.due > Time.time) continue;
				if (!c.owner) { invokes.Remove (c); continue; }
				if (c.repeat < 0f) invokes.Remove (c); else c.due += c.repeat;
				Send (c.owner, c.method);
			}
			StepRoutines (false);
			foreach (Action<float> t in ticks.ToList ()) {
				try { t (Time.deltaTime); } catch (Exception e) { Report (e); }
			}
			StepRoutines (true);
			DestroyDue ();
			keys.Clear ();
			if (pendingLevel != null) LoadLevel (pendingLevel);
		}

		/// <summary>Sends a message to every started, running script, as the engine sends Update or OnApplicationPause.</summary>
		public static void Broadcast (string method, params object[] args)
		{
			foreach (MonoBehaviour m in Live ().ToList ()) {
				if (m.started && Running (m)) Send (m, method, args);
			}
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ());
		}

		static bool Running (MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		static void StepRoutines (bool endOfFrame)
		{
			foreach (Coroutine c in routines.ToList ()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { routines.Remove (c); continue; }
				object wait = c.routine.Current;
				if ((wait is WaitForEndOfFrame) != endOfFrame || c.until > Time.time) continue;
				if (wait is WWW w) w.Wait ();
				if (!Resume (c)) routines.Remove (c);
			}
		}

		internal static bool Resume (Coroutine c)
		{
			try {
				if (!c.routine.MoveNext ()) return false;
			} catch (Exception e) {
				Report (e);
				return false;
			}
			c.until = c.routine.Current is WaitForSeconds s ? Time.time + s.seconds : 0f;
			return true;
		}

		static void DestroyDue ()
		{
			foreach (var d in destroys.ToList ()) {
				if (d.Value > Time.time) continue;
				destroys.Remove (d);
				if (d.Key is GameObject go) Remove (go);
				else if (d.Key is Component c) c.gameObject.components.Remove (c);
				d.Key.destroyed = true;
			}
		}

		static void Remove (GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform> ()) {
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				objects.Remove (t.gameObject);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
		}

		internal static void Awaken (GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour> ()) {
				if (!m.awoken && m.gameObject.activeInHierarchy) { m.awoken = true; Send (m, "Awake"); }
			}
		}

		internal static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject go = new GameObject (original.name);
			go.activeSelf = original.activeSelf;
			go.components.Clear ();
			foreach (Component c in original.components) {
				Component copy = c.Clone ();
				copy.gameObject = go;
				go.components.Add (copy);
			}
			go.transform = go.components.OfType<Transform> ().First ();
			go.transform.SetParent (parent);
			go.transform.localPosition = original.transform.localPosition;
			foreach (Transform t in original.transform.children) Copy (t.gameObject, go.transform);
			return go;
		}

		/// <summary>Calls a message or method by name, private ones too; an exception is printed and ends that call only.</summary>
		public static object Send (MonoBehaviour m, string method, params object[] args)
		{
			var key = (m.GetType (), method + args.Length);
			if (!methods.TryGetValue (key, out MethodInfo info)) {
				for (Type t = m.GetType (); t != null && info == null; t = t.BaseType)
					info = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (i => i.Name == method && i.GetParameters ().Length == args.Length);
				methods [key] = info;
			}
			if (info == null) return null;
			try {
				return info.Invoke (m, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
				return null;
			}
		}

		public static void Report (Exception e)
		{
			Print (e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ());
		}

		static void Physics ()
		{
			float dt = Time.deltaTime;
			// Gravity and motion run once per frame using that frame's time, not on Unity's fixed
			// physics step.
			foreach (Rigidbody2D b in objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Rigidbody2D> ()).ToList ()) {
				b.velocity += new Vector2 (0f, -9.81f * b.gravityScale * dt);
				b.transform.position += (Vector3)(b.velocity * dt);
			}
			touching.RemoveWhere (p => !p.Item1 || !p.Item2);
			var colliders = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<BoxCollider2D> ()).ToList ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider2D a = colliders [i], b = colliders [j];
					var pair = (a, b);
					if (!(a && b && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && a.Overlaps (b))) {
						touching.Remove (pair);
					} else if (touching.Add (pair)) {
						// Any two overlapping, enabled box colliders trigger here, with no
						// Rigidbody2D or trigger flag needed, unlike Unity; only the entry message
						// is sent, never stay or exit.
						foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Send (m, "OnTriggerEnter2D", b);
						foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour> ().ToList ()) Send (m, "OnTriggerEnter2D", a);
					}
				}
		}
	}
}
