// Stand-in for Unity's immediate-mode GUI: it draws nothing. Buttons answer the host's pointer,
// hit-tested through GUI.matrix, and labels keep their text for the host to read.
namespace UnityEngine {

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin = defaultSkin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Setting null gives the default skin.</summary>
		public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }

		/// <summary>True in the frame in which a pointer press lands inside it.</summary>
		public static bool Button (Rect position, string text, GUIStyle style = null) {
			return Host.Hit(position, true);
		}

		/// <summary>True in every frame while the pointer is held inside it.</summary>
		public static bool RepeatButton (Rect position, string text, GUIStyle style) {
			return Host.Hit(position, false);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Host.drawing.Add(text);
		}

		public static void Box (Rect position, string text, GUIStyle style) { }

		public static void DrawTexture (Rect position, Texture image) { }
	}
}
