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

		// A press that began inside the rect drags while the button is held: the value under the
		// pointer, clamped to the range. Any other press moves nothing. The value drawn is the one returned.
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb) {
			if (Dragged(position)) value = Mathf.Lerp(leftValue, rightValue, (Pointer(Input.mousePosition).x - position.x) / position.width);
			Record("hslider", position, value.ToString());
			return value;
		}
		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb) {
			if (Dragged(position)) value = Mathf.Lerp(topValue, bottomValue, (Pointer(Input.mousePosition).y - position.y) / position.height);
			Record("vslider", position, value.ToString());
			return value;
		}
		static bool Dragged (Rect position) { return Input.GetMouseButton(0) && position.Contains(Pointer(Input.pressedAt)); }
		static Vector2 Pointer (Vector3 mouse) { return new Vector2(mouse.x - group.x, Screen.height - mouse.y - group.y); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { GUI.matrix.angle += angle; }
	}
}
