// Stand-in for the Unity engine, not Unity's code: objects, components and scripts, written from
// what the game's scripts call so that they compile and run here. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object compares equal to null and converts to false, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull == bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return !(o is null) && !o.destroyed;
		}

		public override bool Equals (object o) {
			return base.Equals (o);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static void Destroy (Object obj) {
			(obj as GameObject)?.Kill ();
		}

		// Like Unity, refuses a null target.
		public static void DontDestroyOnLoad (Object target) {
			if (!target)
				throw new ArgumentNullException (nameof (target));
			if (target is GameObject go)
				go.kept = true;
		}

		public static T Instantiate<T> (T original) where T : Object {
			GameObject copy = GameObject.Copy ((GameObject)(Object)original, null);
			copy.Wake ();
			return (T)(Object)copy;
		}

		// The active objects of the scene, kept ones included, and their components.
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.All ().Where (go => go.activeInHierarchy)
				.SelectMany (go => go.components.Prepend<Object> (go)).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {

		internal static List<GameObject> roots = new List<GameObject> ();
		// While a scene is being built, Awake waits until the whole scene is there.
		internal static bool building;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			roots.Add (this);
		}

		// Stand-in only: a GameObject kept outside the scene, as a prefab is, until Instantiate
		// copies it in.
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject (name);
			roots.Remove (prefab);
			return prefab;
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
			Wake ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			Wake ();
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToList ())
				c.Message (methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return All ().FirstOrDefault (go => go.activeInHierarchy && go.tag == tag);
		}

		// Unlike Unity's, this finds inactive objects too, so that the example can show them.
		public static GameObject Find (string name) {
			return All ().FirstOrDefault (go => go.name == name);
		}

		internal static IEnumerable<GameObject> All () {
			return roots.ToList ().SelectMany (go => go.Tree ());
		}

		internal IEnumerable<GameObject> Tree () {
			return transform.children.ToList ().SelectMany (t => t.gameObject.Tree ()).Prepend (this);
		}

		// Runs Awake on the scripts of this object and its children that are active and have not
		// had it yet.
		internal void Wake () {
			if (building || !activeInHierarchy)
				return;
			foreach (Component c in components.ToList ()) {
				if (c is MonoBehaviour && !c.awoken) {
					c.awoken = true;
					c.Message ("Awake");
				}
			}
			foreach (Transform child in transform)
				child.gameObject.Wake ();
		}

		internal void Kill () {
			foreach (GameObject go in Tree ()) {
				go.destroyed = true;
				go.components.ForEach (c => c.destroyed = true);
			}
			transform.parent?.children.Remove (transform);
			roots.Remove (this);
		}

		internal static GameObject Copy (GameObject original, Transform parent) {
			GameObject go = new GameObject (original.name) { tag = original.tag, active = original.active };
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.Skip (1))
				go.components.Add (c.CopyTo (go));
			foreach (Transform child in original.transform)
				Copy (child.gameObject, go.transform);
			return go;
		}
	}

	public class Component : Object {

		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.Tree ().SelectMany (go => go.components).OfType<T> ().FirstOrDefault ();
		}

		// Calls a message by name, public or private; what the script throws is printed and
		// the frame goes on.
		internal void Message (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}

		internal Component CopyTo (GameObject go) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = go;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resume;
		}

		static List<Routine> routines = new List<Routine> ();

		// Runs to the first yield at once; WaitForSeconds resumes after that many scaled seconds.
		public void StartCoroutine (IEnumerator routine) {
			Routine r = new Routine { owner = this, steps = routine };
			routines.Add (r);
			Step (r);
		}

		public void StopAllCoroutines () {
			routines.RemoveAll (r => r.owner == this);
		}

		internal static void RunCoroutines () {
			foreach (Routine r in routines.ToList ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (Time.time >= r.resume && routines.Contains (r))
					Step (r);
			}
		}

		static void Step (Routine r) {
			try {
				if (r.steps.MoveNext ()) {
					r.resume = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
					return;
				}
			} catch (Exception e) {
				Console.WriteLine (e);
			}
			routines.Remove (r);
		}
	}

	public class SpaceAttribute : Attribute {
		public SpaceAttribute (float height) {
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	public class HideInInspector : Attribute {
	}
}
