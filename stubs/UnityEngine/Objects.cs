// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		internal virtual bool dead { get { return destroyed; } }

		// A destroyed object equals null and is false, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool an = ReferenceEquals(a, null) || a.dead, bn = ReferenceEquals(b, null) || b.dead;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.dead; }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			// The cast means only a GameObject can be cloned; passing a component throws
			// InvalidCastException, whereas Unity clones the component's whole object and returns
			// the matching copy.
			GameObject copy = Clone((GameObject)(Object)original, null);
			copy.name += "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			if (copy.activeInHierarchy) Host.AwakeTree(copy);
			return (T)(Object)copy;
		}
		// Copies the object and its children, each component field by field.
		static GameObject Clone (GameObject src, Transform parent) {
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.active = src.active;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			if (parent != null) g.transform.Attach(parent);
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				// MemberwiseClone makes a shallow copy, so fields that point at objects in the
				// original hierarchy still point there, whereas Unity redirects such references to
				// the cloned objects.
				Component k = (Component)c.MemberwiseClone();
				k.awoken = k.started = false;
				g.Attach(k);
			}
			foreach (Transform child in src.transform.children) Clone(child.gameObject, g.transform);
			return g;
		}
		public static void Destroy (Object obj) { Host.destroying.Add(obj); }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag; Unity throws when a tag is set that is not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.scene.Add(this);
		}
		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			active = value;
			if (value && !Host.building && activeInHierarchy) Host.AwakeTree(this);
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			Attach(c);
			if (!Host.building && Host.scene.Contains(this) && activeInHierarchy) Host.Awake(c);
			return c;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T t && !c.destroyed) return t;
			}
			return null;
		}
		/// <summary>
		/// Matches the name only, so a path with '/' finds nothing unless some object has that
		/// exact name; Unity treats '/' as a hierarchy path.
		/// </summary>
		public static GameObject Find (string name) {
			return Host.scene.Find(g => g.name == name && !g.dead && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.scene.FindAll(g => g.tag == tag && !g.dead && g.activeInHierarchy).ToArray();
		}
		public void SendMessage (string methodName) { Send(methodName, new object[0]); }
		public void SendMessage (string methodName, object value) { Send(methodName, new object[] { value }); }
		void Send (string methodName, object[] args) {
			if (!Host.Message(this, methodName, args)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool dead { get { return destroyed || gameObject.destroyed; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		// The nearest Rigidbody on this object or above it.
		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) { Host.StartRoutine(this, routine); }
		public void StartCoroutine (string methodName) { Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName, new object[0])); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Repeat { owner = this, method = methodName, wait = time, rate = repeatRate });
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		internal void Attach (Transform p) {
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
		}
		// The world pose is kept.
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}
		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		// Finds inactive children too; "a/b" goes down one level a name.
		public Transform FindChild (string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.gameObject.name == part && !c.dead);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
	}
}
