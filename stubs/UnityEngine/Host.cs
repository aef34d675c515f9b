// Stand-in for the Unity engine: the frame loop, scenes and the calls a host makes (build scenes,
// mark prefabs, feed input, step a frame, read what was drawn).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; }
		internal class Repeat { public MonoBehaviour owner; public string method; public float wait, rate; }
		public struct Draw { public string kind; public Rect rect; public float angle; public Color color; public string content; }

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Repeat> invokes = new List<Repeat>();
		internal static bool building;
		internal static int loading = -1;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static List<Draw> drawn = new List<Draw>();
		public static List<string> log = new List<string>();
		public static bool echo, quit;

		// Forgets every object, setting and input, as a new start of the game does.
		public static void Reset () {
			scene.Clear(); destroying.Clear(); routines.Clear(); invokes.Clear(); drawn.Clear(); log.Clear();
			loading = -1; quit = false;
			Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
			Random.rng = new System.Random(1);
			PlayerPrefs.DeleteAll();
			Physics.touching.Clear();
			Input.Reset();
		}
		public static void SetScreen (int width, int height) { Screen.width = width; Screen.height = height; }

		public static void Print (string line) {
			log.Add(line);
			if (echo) Console.WriteLine(line);
		}

		// Takes the object and its children out of the scene: found and updated never, copied only.
		public static void MakePrefab (GameObject prefab) {
			scene.Remove(prefab);
			foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
		}

		// Every scene object, inactive ones too.
		public static GameObject Find (string name) { return scene.Find(g => g.name == name && !g.dead); }
		public static List<GameObject> Objects () { return scene.FindAll(g => !g.dead); }
		public static Component[] Components (GameObject g) { return g.components.ToArray(); }

		// Destroys every scene object and runs the scene's builder, then every Awake.
		public static void Load (int index) {
			foreach (GameObject g in scene) g.destroyed = true;
			scene.Clear(); routines.Clear(); invokes.Clear(); Physics.touching.Clear();
			building = true;
			try { scenes[index](); } finally { building = false; }
			Application.loadedLevel = index;
			Print("scene " + index);
			foreach (GameObject g in scene.ToArray()) {
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Awake(c);
			}
		}

		public static void Step () {
			Input.BeginFrame();
			float dt = Time.deltaTime;
			StartPending();
			if (dt > 0) Physics.Step(dt);
			Each("Update");
			foreach (Routine r in routines.ToArray()) {
				if (!Runs(r.owner)) continue;
				r.wait -= dt;
				if (r.wait <= 1e-5f) Advance(r);
			}
			foreach (Repeat r in invokes.ToArray()) {
				if (!Runs(r.owner)) continue;
				for (r.wait -= dt; r.wait <= 1e-5f && Runs(r.owner); r.wait += r.rate) Call(r.owner, r.method, new object[0]);
			}
			Each("LateUpdate");
			drawn.Clear();
			foreach (Component c in Live(true)) {
				if (!Runs(c)) continue;
				GUI.Begin();
				Call(c, "OnGUI", new object[0]);
			}
			foreach (Object o in destroying) Remove(o);
			destroying.Clear();
			Input.EndFrame();
			if (loading >= 0) {
				int index = loading;
				loading = -1;
				Load(index);
			}
		}

		// Start, once, for every running component that has not had it; the host calls this before
		// it hands input on, as the engine handles input only after Start.
		public static void StartPending () {
			foreach (Component c in Live(false)) {
				if (!c.started && Runs(c)) { c.started = true; Call(c, "Start", new object[0]); }
			}
		}

		static void Each (string message) {
			foreach (Component c in Live(true)) {
				if (Runs(c)) Call(c, message, new object[0]);
			}
		}
		static List<Component> Live (bool started) {
			List<Component> list = new List<Component>();
			foreach (GameObject g in scene.ToArray()) {
				foreach (Component c in g.components) if (c.awoken && (c.started || !started)) list.Add(c);
			}
			return list;
		}
		static bool Runs (Component c) {
			return c && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}
		static void Remove (Object o) {
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
				g.transform.Attach(null);
				scene.Remove(g);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static void Awake (Component c) {
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake", new object[0]);
		}
		internal static void AwakeTree (GameObject g) {
			foreach (Component c in g.components.ToArray()) Awake(c);
			foreach (Transform child in g.transform.children.ToArray()) {
				if (child.gameObject.active) AwakeTree(child.gameObject);
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}
		static void Advance (Routine r) {
			if (!r.body.MoveNext()) routines.Remove(r);
			else r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
		}

		// Calls every component of the object that has the method, public or not.
		internal static bool Message (GameObject g, string name, object[] args) {
			bool found = false;
			foreach (Component c in g.components.ToArray()) {
				if (Method(c.GetType(), name, args.Length) == null) continue;
				found = true;
				Call(c, name, args);
			}
			return found;
		}
		internal static object Call (Component c, string name, object[] args) {
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null) return null;
			try {
				return m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Exception x = e.InnerException;
				Print("error: " + x.GetType().Name + ": " + x.Message + " in " + c.GetType().Name + "." + name);
				return null;
			}
		}
		static MethodInfo Method (Type type, string name, int count) {
			var key = (type, name, count);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == count) { found = m; break; }
				}
			}
			return methods[key] = found;
		}
	}
}
