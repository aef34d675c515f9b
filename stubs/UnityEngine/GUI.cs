// Stand-in for the Unity engine: immediate-mode GUI calls, recorded for the host to print, and
// the art types (blank placeholders with a name).
namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public static class GUI
	{
		static GUISkin _skin;
		static Vector2 group;
		public static Color color;
		public static Matrix4x4 matrix;
		// Null gives the default skin.
		public static GUISkin skin { get { return _skin ?? (_skin = new GUISkin { name = "default" }); } set { _skin = value; } }

		internal static void Begin () {
			_skin = null;
			group = Vector2.zero;
			color = Color.white;
			matrix = new Matrix4x4();
		}
		static void Record (string kind, Rect r, string content) {
			Host.drawn.Add(new Host.Draw { kind = kind, rect = new Rect(r.x + group.x, r.y + group.y, r.width, r.height), angle = matrix.angle, color = color, content = content });
		}
		public static void DrawTexture (Rect position, Texture image) { Record("texture", position, image == null ? "none" : image.name); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void Label (Rect position, string text) { Record("label", position, text); }
		public static void Label (Rect position, Texture image) { Record("label", position, image == null ? "none" : image.name); }
		public static void BeginGroup (Rect position) { group = new Vector2(position.x, position.y); }
		public static void EndGroup () { group = Vector2.zero; }

		// The value under a held mouse button inside the rect, else the value given.
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) {
			Record("hslider", position, value.ToString());
			Vector2 p;
			return Held(position, out p) ? leftValue + (p.x - position.x) / position.width * (rightValue - leftValue) : value;
		}
		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb) {
			Record("vslider", position, value.ToString());
			Vector2 p;
			return Held(position, out p) ? topValue + (p.y - position.y) / position.height * (bottomValue - topValue) : value;
		}
		static bool Held (Rect position, out Vector2 p) {
			p = new Vector2(Input.mousePosition.x - group.x, Screen.height - Input.mousePosition.y - group.y);
			return Input.GetMouseButton(0) && position.Contains(p);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { GUI.matrix.angle += angle; }
	}
}
