// Stand-in for Unity's engine (UnityEngine): immediate-mode GUI. Nothing is drawn: each control is recorded
// for the frame, and a click is delivered to the first control whose rect holds it. As in Unity, OnGUI runs
// more than once a frame: for a Layout event, then for the Repaint event.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperCenter, MiddleCenter, LowerCenter }

	public enum EventType { Layout, Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public float fixedWidth, fixedHeight;
		public TextAnchor alignment;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active);
			fontSize = other.fontSize; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight; alignment = other.alignment;
		}
		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { background = s.background, textColor = s.textColor }; }
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
		public GUIStyle verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Box(Rect position, string text) { Box(position, text, skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style, 0); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style, 0); }
		/// <summary>
		/// Unity's Button reports a press only on mouse release over it, and never in a Layout
		/// event. This one returns true in the first call whose rect holds the pending click,
		/// Layout included, and that call consumes the click.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("Button", position, text, style, 0);
			return Clicked(position) != null;
		}

		// Returns the cell under a click, or the selection as it was.
		public static int Toolbar(Rect position, int selected, string[] texts, GUIStyle style)
		{
			Vector2? at = Clicked(position);
			if (at != null) selected = Math.Min(texts.Length - 1, (int)((at.Value.x - position.x) / position.width * texts.Length));
			Record("Toolbar", position, string.Join("|", texts), style, selected);
			return selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return HorizontalSlider(position, value, leftValue, rightValue, skin.horizontalSlider, skin.horizontalSliderThumb);
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Vector2? at = Clicked(position);
			if (at != null) value = leftValue + (at.Value.x - position.x) / position.width * (rightValue - leftValue);
			Record("HorizontalSlider", position, "", slider, value);
			return value;
		}
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			Vector2? at = Clicked(position);
			if (at != null) value = topValue + (at.Value.y - position.y) / position.height * (bottomValue - topValue);
			Record("VerticalSlider", position, "", slider, value);
			return value;
		}

		static Vector2? Clicked(Rect position)
		{
			Vector2? at = Host.click;
			if (at == null || !position.Contains(at.Value)) return null;
			Host.click = null;
			return at;
		}

		static void Record(string kind, Rect position, string text, GUIStyle style, float value)
		{
			Texture2D bg = style == null ? null : style.normal.background;
			Host.Drawn.Add(new DrawnControl { kind = kind, rect = position, text = text, background = bg == null ? null : bg.name, value = value });
		}
	}
}
