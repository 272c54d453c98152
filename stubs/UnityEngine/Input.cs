// Stand-in for Unity's Input and KeyCode (UnityEngine): keys fed by the host; no axes (GetAxis reads 0).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> _pending = new HashSet<KeyCode>(), _held = new HashSet<KeyCode>(),
			_down = new HashSet<KeyCode>(), _cur = new HashSet<KeyCode>(), _prev = new HashSet<KeyCode>();

		//#### Host side
		public static void SetKeyDown(KeyCode k) { _pending.Add(k); }
		public static void SetKeyHeld(KeyCode k, bool held) { if (held) _held.Add(k); else _held.Remove(k); }

		internal static void _BeginFrame()
		{
			_down.Clear(); _cur.Clear();
			_cur.UnionWith(_pending); _cur.UnionWith(_held);
			foreach (KeyCode k in _cur) if (!_prev.Contains(k)) _down.Add(k);
			foreach (KeyCode k in _pending) _down.Add(k);
			_pending.Clear();
		}
		internal static void _EndFrame() { _prev.Clear(); _prev.UnionWith(_cur); }
		internal static void _Reset() { _pending.Clear(); _held.Clear(); _down.Clear(); _cur.Clear(); _prev.Clear(); }

		//#### Game side
		public static bool GetKey(KeyCode key) { return _cur.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
		/// <summary>
		/// Any axis name, defined or not, reads 0 here; Unity throws an ArgumentException for an
		/// axis name that is not set up in its Input Manager.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
		Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310, LeftWindows = 311, RightWindows = 312,
		AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}
}
