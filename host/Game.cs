// The host's entry points: starts the game, runs typed commands, renders the OnGUI screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Collects everything one Start or Run call returns (echo, logs, errors, screens) until _Flush
	/// hands it back and clears it; _OnLog appends here too, so logs raised while frames run land
	/// in the same reply.
	/// </summary>
	static StringBuilder _out = new StringBuilder();
	/// <summary>
	/// The screen text last printed; _PrintScreenIfChanged compares against it, so a reply carries
	/// the screen only when it changed, and clearing it forces the next reprint.
	/// </summary>
	static string _lastScreen = "";
	/// <summary>
	/// _hooked keeps a restart from subscribing _OnLog a second time, which would print every log
	/// twice; _quit is set by the quit command.
	/// </summary>
	static bool _hooked, _quit;
	/// <summary>
	/// Frames per simulated second: _Seconds multiplies by it, so "wait 2" runs 60 frames.
	/// </summary>
	public const int FPS = 30;

	// builds scene 0 and runs a few frames; returns the logs and the first screen
	public static string Start()
	{
		if (!_hooked) {
			Debug.LogReceived += _OnLog;
			_hooked = true;
		}
		// Engine and per-run state are reset before the scene table is installed, so a second
		// Start begins from nothing.
		EngineHost.Reset();
		_out.Clear();
		_lastScreen = "";
		_quit = false;
		EngineHost.SceneNames = Scenes.Names();
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.LoadScene(0);
		// Three frames give the freshly built scene time to run and draw before its screen is
		// read.
		Frames(3);
		_PrintScreenIfChanged();
		return _Flush();
	}

	/// <summary>
	/// Program's read loop stops once this is true, either from the quit command or from the
	/// engine's own quit request.
	/// </summary>
	public static bool Quit { get { return _quit || EngineHost.QuitRequested; } }

	// runs one command line; returns the echo, the logs and the screen when it changed
	public static string Run(string line)
	{
		// Null becomes empty; blank lines and lines starting with # get no echo and no output at
		// all.
		line = (line ?? "").Trim();
		if (line.Length == 0 || line.StartsWith("#")) {
			return "";
		}
		_out.Append("> ").Append(line).Append('\n');
		// The first word, lowercased, is the command and the trimmed rest its argument: "Hold  W
		// 2" gives cmd "hold" and arg "W 2".
		int sp = line.IndexOf(' ');
		string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
		string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		try {
			switch (cmd) {
				case "click": _Click(arg); break;
				case "key": Input.SetKeyDown(_Key(arg)); Frames(3); break;
				case "hold": {
					// An empty argument leaves p empty, so p[0] throws and the catch below reports
					// it as an error line.
					string[] p = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					KeyCode[] keys = p[0].Split('+').Select(_Key).ToArray();//several held together: Alpha8+Alpha9
					foreach (KeyCode k in keys) { Input.SetKeyHeld(k, true); }
					// The second token is the duration in seconds, 1 by default; Math.Max keeps at
					// least one frame, since 0.01 s would round to 0.
					Frames(Math.Max(1, _Seconds(p.Length > 1 ? p[1] : "1")));
					foreach (KeyCode k in keys) { Input.SetKeyHeld(k, false); }
					// One frame after the release lets the game see the keys go up.
					Frames(1);
					break;
				}
				case "type": EngineHost.TypeText(arg); Frames(3); break;
				// Invariant culture so "0.5" parses the same on every locale; a bad number throws
				// FormatException, reported by the catch.
				case "slide": EngineHost.SetSlider(float.Parse(arg, CultureInfo.InvariantCulture)); Frames(3); break;
				case "wait": Frames(_Seconds(arg)); break;
				case "goto": _Goto(arg); break;
				case "screen": _lastScreen = ""; break;
				case "quit": _quit = true; break;
				default: _out.Append("error: unknown command '" + cmd + "' (click, key, hold, type, slide, wait, goto, screen, quit)\n"); break;
			}
		}
		catch (Exception e) {
			// Exceptions thrown inside a method called by reflection arrive wrapped, so the inner
			// one is reported to give the real type and message.
			if (e is TargetInvocationException && e.InnerException != null) {
				e = e.InnerException;
			}
			_out.Append("error: " + e.GetType().Name + ": " + e.Message + "\n");
		}
		// Also runs after an error, so the reply still shows a screen that changed before the
		// failure.
		_PrintScreenIfChanged();
		return _Flush();
	}

	// the current screen, one item a line
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("--- ").Append(Application.loadedLevelName).Append(" ---\n");
		foreach (GuiItem it in GUI.Items) {
			string s = _Render(it);
			if (s != null) {
				sb.Append(s).Append('\n');
			}
		}
		return sb.ToString();
	}

	public static void Frames(int n)
	{
		// Stops early once the engine has a quit request, so no frames run after Application.Quit.
		for (int i = 0; i < n && !EngineHost.QuitRequested; i++) {
			EngineHost.Frame();
		}
	}

	//####################################
	static string _Render(GuiItem it)
	{
		// Items with no text form (unknown kinds, empty labels, boxes and buttons) return null and
		// are left out by Screen; a slider of 0.5 shows as {0.5}, of 0.333 as {0.33}.
		switch (it.Kind) {
			case "box":
			case "label": return string.IsNullOrEmpty(it.Text) ? null : _Plain(it.Text);
			case "button": return string.IsNullOrEmpty(it.Text) ? null : "[" + _Plain(it.Text) + "]";
			case "field": return "<" + it.Text + ">";
			case "slider": return "{" + it.Value.ToString("0.##", CultureInfo.InvariantCulture) + "}";
			case "texture": return it.Text + " width=" + it.Rect.width.ToString("0.#", CultureInfo.InvariantCulture);//a bar's width carries its value
			default: return null;
		}
	}

	// rich-text tags out, line breaks kept on one line
	static string _Plain(string s)
	{
		// Drops opening and closing color, b, i and size tags with any attributes, so
		// "<color=red>Hi</color>" becomes "Hi"; line breaks become " | " to keep one item per
		// line.
		s = System.Text.RegularExpressions.Regex.Replace(s, "</?(color|b|i|size)[^>]*>", "");
		return s.Replace("\r", "").Replace("\n", " | ").Trim();
	}

	// one line a message; of a stack trace only the first frame
	static void _OnLog(string msg)
	{
		string[] lines = (msg ?? "").Replace("\r", "").Split('\n');
		// Keeps lines up to and including the first that starts with "at " once indented, which
		// for a message with a stack trace is the message and its topmost frame.
		int at = Array.FindIndex(lines, l => l.TrimStart().StartsWith("at "));
		if (at >= 0) {
			lines = lines.Take(at + 1).ToArray();
		}
		_out.Append("log: ").Append(_Plain(string.Join("\n", lines))).Append('\n');
	}

	static void _PrintScreenIfChanged()
	{
		string s = Screen();
		if (s != _lastScreen) {
			_lastScreen = s;
			_out.Append(s);
		}
	}

	static string _Flush()
	{
		string s = _out.ToString();
		_out.Clear();
		return s;
	}

	static int _Seconds(string s)
	{
		// Seconds to whole frames, rounded: 0.5 s gives 15 frames, 0.01 s gives 0, and a negative
		// value gives a count for which Frames runs nothing.
		return (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) * FPS);
	}

	// a KeyCode name only (Enum.Parse would take "2" as KeyCode 2)
	static KeyCode _Key(string s)
	{
		// Only the enum's names are matched, ignoring case: "escape" resolves to Escape, while "2"
		// matches no name and throws here.
		string name = Enum.GetNames(typeof(KeyCode)).FirstOrDefault(n => string.Equals(n, s.Trim(), StringComparison.OrdinalIgnoreCase));
		if (name == null) {
			throw new ArgumentException("no key '" + s.Trim() + "'; KeyCode names: Escape, E, Alpha2, F1 ...");
		}
		return (KeyCode)Enum.Parse(typeof(KeyCode), name);
	}

	//####################################
	// click CAPTION [#N]: whole caption or unique prefix, case-insensitive
	static void _Click(string arg)
	{
		// "click OK #2" yields caption "OK" and nth 1, zero-based; without a valid " #N" suffix
		// nth is -1, meaning no number was given, and "#0" ends up the same way.
		int nth = 0;
		int hash = arg.LastIndexOf(" #");
		if (hash >= 0 && int.TryParse(arg.Substring(hash + 2), out nth)) {
			arg = arg.Substring(0, hash).Trim();
			nth--;
		}
		else {
			nth = -1;
		}
		// captions keeps duplicates so each caption's count can be taken; names holds each caption
		// once and is what the argument is matched against.
		List<string> captions = GUI.Items.Where(i => i.Kind == "button" && !string.IsNullOrEmpty(i.Text)).Select(i => i.Text).ToList();
		List<string> names = captions.Distinct().ToList();
		// An exact match wins over prefixes: with buttons "Load" and "Load game", "load" picks
		// "Load" instead of being ambiguous.
		List<string> hits = names.Where(c => string.Equals(c, arg, StringComparison.OrdinalIgnoreCase)).ToList();
		if (hits.Count == 0) {
			hits = names.Where(c => c.StartsWith(arg, StringComparison.OrdinalIgnoreCase)).ToList();
		}
		if (hits.Count != 1) {
			// Lists every button when nothing matched, only the matching ones when ambiguous; a
			// caption shown on several buttons gets a count, as [OK]x2.
			_out.Append("error: " + (hits.Count == 0 ? "no button '" : "ambiguous '") + arg + "'; buttons: " + string.Join(" ", (hits.Count == 0 ? names : hits).Select(c => "[" + _Plain(c) + "]" + (captions.Count(x => x == c) > 1 ? "x" + captions.Count(x => x == c) : ""))) + "\n");
			return;
		}
		int count = captions.Count(c => c == hits[0]);
		// Several buttons with the same caption need an explicit #N to pick one.
		if (nth < 0 && count > 1) {
			_out.Append("error: " + count + " buttons [" + _Plain(hits[0]) + "]; use click " + arg + " #1.." + count + "\n");
			return;
		}
		// Two OK buttons and "#3" give nth 2, which is past the last index 1.
		if (nth >= count) {
			_out.Append("error: only " + count + " buttons [" + _Plain(hits[0]) + "]\n");
			return;
		}
		// Math.Max turns the unnumbered -1 into index 0, reached only when exactly one button has
		// that caption.
		EngineHost.Click(hits[0], Math.Max(0, nth));
		Frames(3);
	}

	//####################################
	// goto OBJECTNAME: the player stands beside the object, facing it; driving, his car stands still just behind it
	static void _Goto(string name)
	{
		// GameObject.Find returns only an active object with that name, else null.
		GameObject target = GameObject.Find(name);
		Transform player = _Player();
		if (target == null || player == null) {
			// When the player exists but the object does not, the error lists up to twelve nearby
			// top-level names to choose from.
			_out.Append("error: " + (player == null ? "no player in this scene" : "no object '" + name + "'; near the player: " + _Near(player)) + "\n");
			return;
		}
		Vector3 t = target.transform.position;
		// Driving: the car goes 8 units behind the target along the target's level forward
		// direction, at its own height, faces it and has its velocity zeroed; a target at (10,0,0)
		// facing +z puts the car at (10,y,-8).
		if (PlayerController.Instance._isDriving) {
			Transform car = PlayerController.Instance._vehicleDriving.transform;
			Vector3 back = target.transform.forward;
			back.y = 0;
			car.position = new Vector3(t.x, car.position.y, t.z) - back.normalized * 8f;
			car.LookAt(new Vector3(t.x, car.position.y, t.z));
			car.GetComponent<Rigidbody>().velocity = Vector3.zero;
			Frames(3);
			return;
		}
		// On foot the player lands 1.5 units from the target on the side he came from: player at
		// (0,0,0), target at (4,0,3) gives away (-4,0,-3), length 5, and pos (2.8,y,2.1).
		Vector3 away = player.position - t;
		away.y = 0;
		// Standing on the target gives no usable direction, so the side opposite the target's
		// facing is taken.
		if (away.magnitude < 0.01f) {
			away = -target.transform.forward;
		}
		Vector3 pos = t + away.normalized * 1.5f;
		pos.y = player.position.y;
		player.position = pos;
		player.LookAt(new Vector3(t.x, pos.y, t.z));
		Frames(3);
	}

	static Transform _Player()
	{
		// Null when the scene has no PlayerController, which _Goto reports as "no player".
		return PlayerController.Instance != null ? PlayerController.Instance.transform : null;
	}

	// the names of the nearest objects of the scene's top level, for a goto that missed
	static string _Near(Transform player)
	{
		// Only active root objects other than the player are considered, sorted by distance, first
		// twelve names.
		return string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>()
			.Where(t => t.parent == null && t != player && t.gameObject.activeInHierarchy)
			.OrderBy(t => Vector3.Distance(t.position, player.position)).Take(12).Select(t => t.name));
	}
}
