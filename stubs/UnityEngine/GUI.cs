// Stand-in for Unity's immediate-mode GUI (UnityEngine): records each OnGUI pass as GuiItems with absolute rects; the host clicks, types and slides.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Records each control as a GuiItem, adding group and scroll offsets, and answers buttons,
	/// text fields and sliders from what the host queued. Styles, scale modes and GUI.color do not
	/// change what is recorded, unlike Unity, which draws with them.
	/// </summary>
	public enum ScaleMode { StretchToFill = 0, ScaleToFit = 2 }

	public enum EventType { Repaint = 7 }

	// the event OnGUI handles: the stand-in runs one OnGUI pass a frame, the repaint
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GuiItem
	{
		public string Kind; public Rect Rect; public string Text; public float Value;
		public override string ToString() { return Kind + " " + Text; }
	}

	public class GUIStyle
	{
		public string name = "";
		/// <summary>
		/// When the skin lacks the named style, this returns a new style with that name, while
		/// Unity logs that the style is missing and uses the skin's error style.
		/// </summary>
		public static implicit operator GUIStyle(string str) { return GUI.skin.FindStyle(str) ?? new GUIStyle { name = str }; }
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle { name = "box" }, label = new GUIStyle { name = "label" }, button = new GUIStyle { name = "button" },
			textField = new GUIStyle { name = "textfield" }, horizontalSlider = new GUIStyle { name = "horizontalslider" };
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in new[] { box, label, button, textField, horizontalSlider }) if (s != null && string.Equals(s.name, styleName, System.StringComparison.OrdinalIgnoreCase)) return s;
			foreach (GUIStyle s in customStyles) if (s != null && s.name == styleName) return s;
			return null;
		}
	}

	public static class GUI
	{
		public static List<GuiItem> Items = new List<GuiItem>();
		static readonly GUISkin _defaultSkin = new GUISkin { name = "GameSkin" };
		static GUISkin _skin;
		public static GUISkin skin { get { return _skin ?? _defaultSkin; } set { _skin = value; } }
		public static int depth;
		public static bool enabled = true;
		public static Color color = new Color(1f, 1f, 1f, 1f);

		internal static string _clickCaption, _typed;
		internal static int _clickNth, _clickSeen;
		internal static float? _slider;
		static readonly List<Vector2> _offsets = new List<Vector2>();
		static float _ox, _oy;

		internal static void _Begin() { Items = new List<GuiItem>(); _offsets.Clear(); _ox = _oy = 0f; _clickSeen = 0; depth = 0; enabled = true; _skin = null; }
		internal static void _End() { _clickCaption = null; _slider = null; _offsets.Clear(); _ox = _oy = 0f; }
		internal static void _Reset() { _End(); _typed = null; Items = new List<GuiItem>(); depth = 0; enabled = true; _skin = null; }

		static GuiItem Add(string kind, Rect r, string text, float value)
		{
			var i = new GuiItem { Kind = kind, Rect = new Rect(r.x + _ox, r.y + _oy, r.width, r.height), Text = text ?? "", Value = value };
			Items.Add(i);
			return i;
		}
		static string Img(Texture t) { return "img:" + (t == null ? "" : t.name); }

		public static void Box(Rect position, string text) { Add("box", position, text, 0f); }
		public static void Label(Rect position, string text) { Add("label", position, text, 0f); }
		public static void Label(Rect position, string text, GUIStyle style) { Add("label", position, text, 0f); }
		public static void Label(Rect position, Texture image) { Add("texture", position, Img(image), 0f); }
		public static void DrawTexture(Rect position, Texture image) { Add("texture", position, Img(image), 0f); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Add("texture", position, Img(image), 0f); }

		public static bool Button(Rect position, string text) { return _Button(position, text ?? ""); }
		public static bool Button(Rect position, string text, GUIStyle style) { return _Button(position, text ?? ""); }
		public static bool Button(Rect position, Texture image) { return _Button(position, Img(image)); }
		static bool _Button(Rect position, string caption)
		{
			Add("button", position, caption, 0f);
			if (_clickCaption == null || caption != _clickCaption) return false;
			if (_clickSeen++ != _clickNth || !enabled) return false;
			_clickCaption = null;
			return true;
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (_typed != null && enabled)
			{
				text = maxLength >= 0 && _typed.Length > maxLength ? _typed.Substring(0, maxLength) : _typed;
				_typed = null;
			}
			Add("field", position, text, 0f);
			return text;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (_slider.HasValue && enabled)
			{
				float v = _slider.Value, lo = leftValue < rightValue ? leftValue : rightValue, hi = leftValue < rightValue ? rightValue : leftValue;
				value = v < lo ? lo : v > hi ? hi : v;
				_slider = null;
			}
			Add("slider", position, null, value);
			return value;
		}

		public static void BeginGroup(Rect position) { _Push(position.x, position.y); }
		public static void EndGroup() { _Pop(); }
		/// <summary>
		/// The view rect is ignored and the scroll position comes back unchanged, unlike Unity,
		/// which clips to the view and returns the moved position.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { _Push(position.x - scrollPosition.x, position.y - scrollPosition.y); return scrollPosition; }
		public static void EndScrollView() { _Pop(); }
		static void _Push(float x, float y) { _offsets.Add(new Vector2(_ox, _oy)); _ox += x; _oy += y; }
		static void _Pop()
		{
			if (_offsets.Count == 0) { Debug.LogError("You are popping more GUIClips than you are pushing. Make sure they are balanced."); return; }
			Vector2 o = _offsets[_offsets.Count - 1]; _offsets.RemoveAt(_offsets.Count - 1); _ox = o.x; _oy = o.y;
		}
	}
}
