// Stand-in for the engine's immediate-mode GUI (UnityEngine): nothing is drawn. Each call records
// what it would draw for the frame, so that a host can read the screen, and a click that the host
// gives, at a point in the GUI's own coordinates, presses the control whose rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public class Drawn
		{
			public string kind;
			public Rect rect;
			public string text;
			public object value;

			public override string ToString() { return kind + " " + rect + " \"" + text + "\"" + (value == null ? "" : " = " + value); }
		}

		public static Matrix4x4 matrix;
		public static GUISkin skin;
		public static List<Drawn> drawn = new List<Drawn>();
		// Taken by the first control of the next OnGUI whose rect holds it.
		public static Vector2? click;

		static bool Press(Rect position)
		{
			if (click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		static void Draw(string kind, Rect position, string text, object value)
		{
			drawn.Add(new Drawn { kind = kind, rect = position, text = text, value = value });
		}

		public static void Label(Rect position, string text)
		{
			Draw("Label", position, text, null);
		}

		public static void Label(Rect position, Texture image)
		{
			Draw("Label", position, image == null ? null : image.name, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text, null);
		}

		public static void Box(Rect position, Texture image)
		{
			Draw("Box", position, image == null ? null : image.name, null);
		}

		public static bool Button(Rect position, string text)
		{
			bool pressed = Press(position);
			Draw("Button", position, text, pressed);
			return pressed;
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			if (Press(position))
				value = !value;
			Draw("Toggle", position, text, value);
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2? at = click;
			if (Press(position))
				value = leftValue + (at.Value.x - position.x) / position.width * (rightValue - leftValue);
			Draw("Slider", position, null, value);
			return value;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			Vector2? at = click;
			if (Press(position))
			{
				int rows = (texts.Length + xCount - 1) / xCount;
				int column = (int)((at.Value.x - position.x) / (position.width / xCount));
				int row = (int)((at.Value.y - position.y) / (position.height / rows));
				selected = row * xCount + column;
			}
			Draw("Grid", position, string.Join("|", texts), selected);
			return selected;
		}
	}
}
