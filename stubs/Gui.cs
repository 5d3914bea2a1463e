// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout): each draw, button and label
// of a frame is recorded for the console player's screen, and a button returns true when the
// frame's click falls in its rectangle (the first such button takes the click). Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly List<(string kind, string name, Rect rect)> drawn = new List<(string, string, Rect)>();
		internal static (float x, float y)? click;

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(("texture", image.name, position));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add(("label", text, position));
		}

		// A button is named by its text, else by its style.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Press(position, text != string.Empty ? text : style.name);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Press(position, image.name);
		}

		internal static bool Press(Rect position, string name)
		{
			drawn.Add(("button", name, position));
			if (!(click is (float x, float y)) || x < position.x || y < position.y || x > position.x + position.width || y > position.y + position.height)
				return false;
			click = null;
			return true;
		}
	}

	public static class GUILayout
	{
		// Laid out at the top left corner.
		public static bool Button(Texture image)
		{
			return GUI.Press(new Rect(0, 0, 100, 100), image.name);
		}
	}
}
