// A stand-in for the Unity engine's immediate-mode GUI: instead of rendering, each object's OnGUI
// is recorded as lines of text, and clicks and typed text are handed back to its controls.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		private static readonly Dictionary<GameObject, List<string>> screens = new Dictionary<GameObject, List<string>>();
		internal static readonly Dictionary<(GameObject, int), string> pending = new Dictionary<(GameObject, int), string>();
		internal static GameObject lastDrawn;
		private static GameObject drawing;
		private static List<string> lines = new List<string>();
		private static int controls;
		private static GUISkin current;
		private static readonly GUISkin defaultSkin = new GUISkin();

		/// <summary>Set back to the default skin before each object's OnGUI, as in Unity.</summary>
		public static GUISkin skin
		{
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		internal static void Begin(GameObject obj)
		{
			drawing = obj;
			lines = new List<string>();
			controls = 0;
			current = null;
		}

		internal static void End()
		{
			screens[drawing] = lines;
			if(lines.Count > 0)
				lastDrawn = drawing;
		}

		internal static List<string> Lines(GameObject obj)
		{
			return obj != null && screens.TryGetValue(obj, out List<string> found) ? found : new List<string>();
		}

		internal static void Reset()
		{
			screens.Clear();
			pending.Clear();
			lastDrawn = null;
		}

		private static void Print(string text)
		{
			if(!string.IsNullOrEmpty(text))
				lines.Add(text);
		}

		/// <summary>Numbers the control and takes what was clicked or typed into it since its last draw.</summary>
		private static bool Take(out string typed)
		{
			controls++;
			return pending.Remove((drawing, controls), out typed);
		}

		public static void Box(Rect position, string text)
		{
			Print(text);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Print(text);
		}

		public static void Label(Rect position, string text)
		{
			Print(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Print(text);
		}

		public static bool Button(Rect position, string text)
		{
			bool clicked = Take(out string typed) && typed == null;
			lines.Add("[" + controls + "] " + text);
			return clicked;
		}

		public static string TextField(Rect position, string text)
		{
			return TextField(position, text, int.MaxValue);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if(Take(out string typed) && typed != null)
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			lines.Add("[" + controls + "] «" + text + "»");
			return text;
		}

		/// <summary>
		/// The scroll position comes back unchanged and nothing is clipped, unlike Unity, which
		/// returns the position the user has scrolled to.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			lines.Add("(image " + image?.name + ")");
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			alignment = other.alignment;
			normal.textColor = other.normal.textColor;
		}

		/// <summary>A name gives the current skin's style of that name.</summary>
		public static implicit operator GUIStyle(string name)
		{
			switch(name.ToLowerInvariant())
			{
				case "button": return GUI.skin.button;
				case "textfield": return GUI.skin.textField;
				case "box": return GUI.skin.box;
				default: return GUI.skin.label;
			}
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	/// <summary>
	/// Only the three middle anchors exist here, unlike Unity's TextAnchor, which has nine.
	/// </summary>
	public enum TextAnchor
	{
		MiddleLeft, MiddleCenter, MiddleRight
	}

	/// <summary>Holds no pixels: there is no renderer.</summary>
	public class Texture2D : Object
	{
		/// <summary>
		/// Width and height are ignored here, and SetPixels and Apply do nothing, unlike Unity,
		/// where they fill and upload the texture's pixels.
		/// </summary>
		public Texture2D(int width, int height)
		{
		}

		public void SetPixels(Color[] colors)
		{
		}

		public void Apply()
		{
		}
	}
}
