// Stand-in for Unity's engine (UnityEngine): the immediate-mode GUI, which draws nothing and keeps what it would have drawn in Host.Drawn.
namespace UnityEngine {

	public class GUIStyle {
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object {}

	public class GUILayoutOption {
		internal GUILayoutOption () {}
	}

	// Groups and areas only lay out: the stand-in keeps each Rect as the script gave it.
	public static class GUI {
		public static bool enabled { get; set; } = true;
		public static GUISkin skin { get; set; }

		/// <summary>
		/// Returns true only when the text matches the caption passed to Host.Click, once per click
		/// and while GUI.enabled is set. Unity answers real mouse clicks.
		/// </summary>
		public static bool Button (Rect position, string text) { return Host.Draw("Button", position, text); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Host.Draw("Button", position, image == null ? null : image.name); }
		public static void Box (Rect position, string text, GUIStyle style) { Host.Draw("Box", position, text); }
		public static void DrawTexture (Rect position, Texture image) { Host.Draw("DrawTexture", position, image == null ? null : image.name); }
		public static void BeginGroup (Rect position, GUIStyle style) {}
		public static void EndGroup () {}
	}

	public static class GUILayout {
		public static GUILayoutOption Width (float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height (float height) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxHeight (float maxHeight) { return new GUILayoutOption(); }

		public static bool Button (string text, params GUILayoutOption[] options) { return Host.Draw("Button", null, text); }
		public static bool Button (Texture image, params GUILayoutOption[] options) { return Host.Draw("Button", null, image == null ? null : image.name); }
		public static void Label (string text, params GUILayoutOption[] options) { Host.Draw("Label", null, text); }
		public static void BeginArea (Rect screenRect) {}
		public static void EndArea () {}
		public static void BeginHorizontal (params GUILayoutOption[] options) {}
		public static void EndHorizontal () {}
		public static void BeginVertical (params GUILayoutOption[] options) {}
		public static void EndVertical () {}
		public static void Space (float pixels) {}
		public static void FlexibleSpace () {}
	}
}
