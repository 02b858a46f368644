/*
 * Stand-in for the engine's immediate-mode GUI: GUI, GUIStyle, GUISkin, GUIContent, GUIUtility
 * and Event. Nothing is drawn: each element is recorded with its rect, content and colour in
 * GUI.Drawn, and controls answer the pointer, keys and typed characters that Engine holds.
 * Text is measured from the font size: glyphs half the size wide, lines 1.2 times it high.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleCenter,
	}

	public enum EventType
	{
		Repaint,
	}

	public class Event
	{
		public EventType type = EventType.Repaint;
		public static Event current { get; } = new Event ();
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text)
		{
			this.text = text;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
		public float fixedHeight;
		public float fixedWidth;
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyleState hover = new GUIStyleState ();
		public GUIStyleState active = new GUIStyleState ();

		/// <summary>A style name gives the current skin's style of that name.</summary>
		public static implicit operator GUIStyle (string name) => GUI.skin.GetStyle (name);

		float Size => fontSize > 0 ? fontSize : 13;

		public Vector2 CalcSize (GUIContent content)
		{
			string[] lines = content.text.Split ('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = Math.Max (longest, line.Length);
			return new Vector2 (longest * Size / 2, lines.Length * Size * 1.2f);
		}

		/// <summary>Height of the text wrapped at word ends to the width.</summary>
		public float CalcHeight (GUIContent content, float width)
		{
			int perLine = Math.Max (1, (int)(width / (Size / 2))), lines = 0;
			foreach (string paragraph in content.text.Split ('\n')) {
				int length = -1;
				lines++;
				foreach (string word in paragraph.Split (' ')) {
					if (length >= 0 && length + 1 + word.Length > perLine) {
						lines++;
						length = -1;
					}
					length += 1 + word.Length;
					for (; length > perLine; length -= perLine)
						lines++;
				}
			}
			return lines * Size * 1.2f;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle box = new GUIStyle { name = "box" };
		public GUIStyle textArea = new GUIStyle { name = "textarea" };
		public GUIStyle horizontalSlider = new GUIStyle { name = "horizontalslider" };
		public GUIStyle horizontalSliderThumb = new GUIStyle { name = "horizontalsliderthumb" };
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle> ();

		/// <summary>A name the skin lacks gets a blank style, kept for later calls.</summary>
		public GUIStyle GetStyle (string styleName)
		{
			if (!styles.TryGetValue (styleName, out GUIStyle style))
				styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	/// <summary>One element drawn in a frame.</summary>
	public class DrawnElement
	{
		public string kind;
		public Rect rect;
		public string text;
		public Texture image;
		public string style;
		public Color color;
	}

	public static class GUI
	{
		static GUISkin current, fallback = new GUISkin ();
		static bool clickTaken;
		static int textAreas, focus = -1;
		public static Color color = Color.white;
		/// <summary>What the last frame drew, in order.</summary>
		public static List<DrawnElement> Drawn = new List<DrawnElement> ();

		/// <summary>Null gives the default skin.</summary>
		public static GUISkin skin {
			get { return current ?? fallback; }
			set { current = value; }
		}

		internal static void BeginFrame ()
		{
			Drawn = new List<DrawnElement> ();
			clickTaken = false;
			textAreas = 0;
		}

		static void Record (string kind, Rect rect, string text, Texture image, GUIStyle style)
		{
			Drawn.Add (new DrawnElement { kind = kind, rect = rect, text = text, image = image, style = style?.name, color = color });
		}

		public static void DrawTexture (Rect position, Texture image) => Record ("DrawTexture", position, null, image, null);

		public static void Box (Rect position, string text) => Box (position, text, skin.box);
		public static void Box (Rect position, string text, GUIStyle style) => Record ("Box", position, text, null, style);
		public static void Box (Rect position, Texture image, GUIStyle style) => Record ("Box", position, null, image, style);

		public static void Label (Rect position, string text) => Label (position, text, skin.label);
		public static void Label (Rect position, string text, GUIStyle style) => Record ("Label", position, text, null, style);
		public static void Label (Rect position, Texture image, GUIStyle style) => Record ("Label", position, null, image, style);

		public static bool Button (Rect position, string text) => Button (position, text, skin.button);
		public static bool Button (Rect position, string text, GUIStyle style) => Click ("Button", position, text, null, style);
		public static bool Button (Rect position, Texture image, GUIStyle style) => Click ("Button", position, null, image, style);

		/// <summary>True on the frame the pointer is released inside; the first button drawn there takes it.</summary>
		static bool Click (string kind, Rect position, string text, Texture image, GUIStyle style)
		{
			Record (kind, position, text, image, style);
			if (clickTaken || !Input.GetMouseButtonUp (0) || !position.Contains (Engine.Pointer))
				return false;
			return clickTaken = true;
		}

		/// <summary>A press inside sets the value at the pointer's x.</summary>
		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			if (Engine.PointerHeld && position.Contains (Engine.Pointer))
				value = leftValue + (Engine.Pointer.x - position.x) / position.width * (rightValue - leftValue);
			Record ("HorizontalSlider", position, value.ToString ("0.00", System.Globalization.CultureInfo.InvariantCulture), null, skin.horizontalSlider);
			return value;
		}

		/// <summary>A press inside takes the keyboard; then typed characters, Backspace and Return edit the text, up to maxLength.</summary>
		public static string TextArea (Rect position, string text, int maxLength)
		{
			int id = textAreas++;
			if (Input.GetMouseButtonDown (0))
				focus = position.Contains (Engine.Pointer) ? id : focus == id ? -1 : focus;
			if (focus == id) {
				if (Engine.Key == KeyCode.Backspace && text.Length > 0)
					text = text.Substring (0, text.Length - 1);
				char typed = Engine.Key == KeyCode.Return ? '\n' : Engine.Typed;
				if (typed != '\0' && text.Length < maxLength)
					text += typed;
			}
			Record ("TextArea", position, text, null, skin.textArea);
			return text;
		}
	}

	public static class GUIUtility
	{
		/// <summary>Turns what is drawn next about the pivot; hit tests are left as they are.</summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
		}
	}
}
