// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; every call is recorded (kind, rect,
// text or texture name) so the host can print the screen. A Button is true when the mouse is released
// inside its rect this frame, a RepeatButton while the mouse is held inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct GUIDraw
	{
		public string kind;
		public Rect rect;
		public string label;
		public int depth;
		public override string ToString()
		{
			return string.Format("{0} [{1:0},{2:0} {3:0}x{4:0}] {5}", kind, rect.x, rect.y, rect.width, rect.height, label);
		}
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent() { }
	}

	public class GUIStyle
	{
		public Font font;
		public RectOffset border = new RectOffset();
		public GUIStyle() { }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Does nothing here, so GUI.matrix stays as it was; Unity rotates GUI.matrix about the
		/// pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class GUI
	{
		public static readonly List<GUIDraw> Draws = new List<GUIDraw>();
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static bool used;
		internal static void BeginFrame() { Draws.Clear(); used = false; }

		static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
		static bool Inside(Rect r) { Vector2 m = Mouse; return m.x >= r.x && m.x <= r.x + r.width && m.y >= r.y && m.y <= r.y + r.height; }
		static string Label(string text, Texture image) { return image != null ? "<" + image.name + ">" + (string.IsNullOrEmpty(text) ? "" : " " + text) : text ?? ""; }
		static void Record(string kind, Rect r, string label) { Draws.Add(new GUIDraw { kind = kind, rect = r, label = label, depth = depth }); }

		// The front-most button under the mouse takes the click (scripts run front to back by GUI.depth).
		static bool Clicked(string kind, Rect r, string label)
		{
			Record(kind, r, label);
			// A release inside the rect counts even when the press began elsewhere; Unity's Button
			// also needs the press to start on it.
			if (used || !Input.GetMouseButtonUp(0) || !Inside(r)) return false;
			return used = true;
		}
		/// <summary>
		/// The style is ignored in this stub; Unity uses it to draw the button.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked("Button", position, Label(text, null)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked("Button", position, Label(null, image)); }

		static bool Held(Rect r, string label) { Record("RepeatButton", r, label); return Input.GetMouseButton(0) && Inside(r); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return Held(position, Label(null, image)); }
		public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style) { return Held(position, Label(content.text, content.image)); }

		public static void Box(Rect position, string text) { Record("Box", position, Label(text, null)); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, Label(text, null)); }
		public static void Box(Rect position, Texture image) { Record("Box", position, Label(null, image)); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", position, Label(null, image)); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("Box", position, Label(content.text, content.image)); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, Label(null, image)); }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			return HorizontalSlider(position, value, leftValue, rightValue);
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Input.GetMouseButton(0) && Inside(position))
				value = leftValue + Mathf.Clamp01((Mouse.x - position.x) / position.width) * (rightValue - leftValue);
			Record("Slider", position, value.ToString("0.##"));
			return value;
		}
	}
}
