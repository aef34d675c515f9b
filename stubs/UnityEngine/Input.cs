// Stand-in for the Unity engine: the input, time and screen that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		class Finger { public Vector2 position, last; public bool fresh = true, lifted; }
		static SortedDictionary<int, Finger> fingers = new SortedDictionary<int, Finger>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> keysNext = new HashSet<string>(), keys = new HashSet<string>();
		static bool held, downNext, upNext, down, up;

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition { get; private set; }
		internal static Vector3 pressedAt;
		public static Vector3 acceleration { get; private set; }
		/// <summary>
		/// The button argument is ignored, so every button reports one shared state, whereas Unity
		/// tracks each mouse button on its own.
		/// </summary>
		public static bool GetMouseButton (int button) { return held; }
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButtonUp (int button) { return up; }
		public static bool GetKeyDown (string name) { return keys.Contains(name); }
		/// <summary>
		/// An axis that was never set reads 0 here; Unity throws an ArgumentException for an axis
		/// name not set up in its input settings.
		/// </summary>
		public static float GetAxis (string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

		internal static void Reset () {
			fingers.Clear(); axes.Clear(); keysNext.Clear(); keys.Clear();
			held = downNext = upNext = down = up = false;
			touches = new Touch[0];
			mousePosition = acceleration = pressedAt = Vector3.zero;
		}
		internal static void Touch (int finger, float x, float y) {
			if (!fingers.TryGetValue(finger, out Finger f) || f.lifted) fingers[finger] = f = new Finger { last = new Vector2(x, y) };
			f.position = new Vector2(x, y);
		}
		internal static void Release (int finger) {
			if (fingers.TryGetValue(finger, out Finger f)) f.lifted = true;
		}
		internal static void Mouse (float x, float y, string button) {
			mousePosition = new Vector3(x, y, 0);
			if (button == "down") { held = true; downNext = true; pressedAt = mousePosition; }
			if (button == "up") { held = false; upNext = true; }
		}
		internal static void Key (string name) { keysNext.Add(name); }
		internal static void Axis (string name, float value) { axes[name] = value; }
		internal static void Tilt (float x) { acceleration = new Vector3(x, 0, 0); }

		// Began on a touch's first frame, Moved when it has moved, Ended on the frame after it was lifted.
		internal static void BeginFrame () {
			List<Touch> list = new List<Touch>();
			foreach (KeyValuePair<int, Finger> p in fingers) {
				Finger f = p.Value;
				TouchPhase phase = f.fresh ? TouchPhase.Began : (f.lifted ? TouchPhase.Ended : (f.position != f.last ? TouchPhase.Moved : TouchPhase.Stationary));
				list.Add(new Touch { fingerId = p.Key, position = f.position, deltaPosition = f.position - f.last, phase = phase });
				f.last = f.position;
			}
			touches = list.ToArray();
			down = downNext; up = upNext; downNext = upNext = false;
			keys = keysNext; keysNext = new HashSet<string>();
		}
		internal static void EndFrame () {
			foreach (Touch t in touches) {
				Finger f = fingers[t.fingerId];
				if (t.phase == TouchPhase.Ended) fingers.Remove(t.fingerId);
				else f.fresh = false;
			}
		}
	}

	public static partial class Host
	{
		public static void Touch (int finger, float x, float y) { Input.Touch(finger, x, y); }
		public static void Release (int finger) { Input.Release(finger); }
		public static void Mouse (float x, float y, string button) { Input.Mouse(x, y, button); }
		public static void Key (string name) { Input.Key(name); }
		public static void Axis (string name, float value) { Input.Axis(name, value); }
		public static void Tilt (float x) { Input.Tilt(x); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// A fixed 0.02 seconds scaled by timeScale, not the measured length of the last frame as
		/// in Unity.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}
}
