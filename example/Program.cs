/*
 * The start: sets a 1280 x 720 screen, registers the three scenes, loads the menu, then reads
 * commands from standard input, one a line, until the input ends or the game quits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	static void Main () {
		Host.echo = true;
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
			}
		}
	}

	public static void Start () {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.SetScreen(1280, 720);
		Scenes.Register();
		Host.Load(0);
	}

	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static object Arg (string s) {
		int i; float f; bool b;
		if (int.TryParse(s, out i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (bool.TryParse(s, out b)) return b;
		return s;
	}

	public static void Run (string line) {
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Host.StartPending();
		switch (w[0]) {
		case "frames":
			for (int i = int.Parse(w[1]); i > 0 && !Host.quit; i--) Host.Step();
			return;
		case "touch": Host.Touch(w.Length > 3 ? int.Parse(w[3]) : 0, F(w[1]), F(w[2])); return;
		case "release": Host.Release(w.Length > 1 ? int.Parse(w[1]) : 0); return;
		case "mouse": Host.Mouse(F(w[1]), F(w[2]), w.Length > 3 ? w[3] : null); return;
		case "key": Host.Key(w[1]); return;
		case "axis": Host.Axis(string.Join(" ", w, 1, w.Length - 2), F(w[w.Length - 1])); return;
		case "tilt": Host.Tilt(F(w[1])); return;
		case "show": Show(); return;
		}
		List<GameObject> named = w.Length > 1 ? All(w[1]) : new List<GameObject>();
		GameObject g = named.Count > 0 ? named[0] : null;
		if (g == null) {
			Console.WriteLine("unknown command or object: " + line);
			return;
		}
		Vector3 v = w.Length > 4 ? new Vector3(F(w[2]), F(w[3]), F(w[4])) : Vector3.zero;
		switch (w[0]) {
		case "click": Click(g, w[2], w.Length > 3 ? new object[] { Arg(w[3]) } : new object[0]); break;
		case "place": g.transform.position = v; break;
		case "rotate": g.transform.eulerAngles = v; break;
		case "velocity": g.GetComponent<Rigidbody>().velocity = v; break;
		case "inspect": foreach (GameObject each in named) Inspect(each); break;
		default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	// Every object of that name, or at that path from a scene object down to a child ("Stop2/mod").
	static List<GameObject> All (string path) {
		int slash = path.IndexOf('/');
		List<GameObject> found = new List<GameObject>();
		foreach (GameObject o in Host.Objects()) {
			if (o.name != (slash < 0 ? path : path.Substring(0, slash))) continue;
			Transform t = slash < 0 ? o.transform : o.transform.FindChild(path.Substring(slash + 1));
			if (t != null) found.Add(t.gameObject);
		}
		return found;
	}

	// A UI button: the method on the object's components, or else on the object itself (SetActive).
	static void Click (GameObject g, string method, object[] args) {
		bool found = false;
		foreach (Component c in Host.Components(g)) found |= Call(c, method, args);
		if (!found && !Call(g, method, args)) Console.WriteLine("no method " + method + " on " + g.name);
	}

	static bool Call (object target, string method, object[] args) {
		foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)) {
			ParameterInfo[] ps = m.GetParameters();
			if (m.Name != method || ps.Length != args.Length) continue;
			m.Invoke(target, args.Length == 0 ? args : new object[] { Convert.ChangeType(args[0], ps[0].ParameterType, CultureInfo.InvariantCulture) });
			return true;
		}
		return false;
	}

	static void Show () {
		Console.WriteLine("scene " + Application.loadedLevel + " timeScale " + Time.timeScale);
		foreach (GameObject g in Host.Objects()) {
			if (!g.activeInHierarchy) continue;
			Text t = g.GetComponent<Text>();
			if (t != null && t.enabled) Console.WriteLine("text " + g.name + ": " + t.text);
			Image i = g.GetComponent<Image>();
			if (i != null && i.enabled) Console.WriteLine("image " + g.name + ": " + (i.sprite == null ? "none" : i.sprite.name));
		}
		foreach (Host.Draw d in Host.drawn) {
			Console.WriteLine("gui " + d.kind + " " + d.rect + (d.angle != 0 ? " angle " + d.angle.ToString("0.#") : "") + " " + d.color + " " + d.content);
		}
	}

	static void Inspect (GameObject g) {
		Transform t = g.transform;
		Console.WriteLine(g.name + " position " + t.position + " euler " + t.eulerAngles + " active " + g.activeSelf);
		foreach (Component c in Host.Components(g)) {
			if (c is Transform) continue;
			Console.WriteLine("  " + c.GetType().Name);
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public)) {
				if (m.DeclaringType == typeof(UnityEngine.Object) || m.DeclaringType == typeof(Component)) continue;
				object value;
				if (m is FieldInfo f) value = f.GetValue(c);
				else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) value = p.GetValue(c);
				else continue;
				Console.WriteLine("    " + m.Name + " = " + Format(value));
			}
		}
	}

	static string Format (object value) {
		if (value is string s) return s;
		if (value is IEnumerable list) {
			string all = "";
			foreach (object o in list) all += (all == "" ? "" : ", ") + Format(o);
			return "[" + all + "]";
		}
		if (value is UnityEngine.Object o2) return o2 ? o2.name : "null";
		return value == null ? "null" : value.ToString();
	}
}
