// Stand-in for Unity's PlayerPrefs (UnityEngine): key/values kept in persistentDataPath/playerprefs.txt.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static string _path;
		static Dictionary<string, object> _values = new Dictionary<string, object>();

		// Loads the file again whenever persistentDataPath points elsewhere
		static Dictionary<string, object> Values()
		{
			string p = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
			if (p == _path) return _values;
			_path = p; _values = new Dictionary<string, object>();
			if (!File.Exists(p)) return _values;
			foreach (string line in File.ReadAllLines(p))
			{
				string[] f = line.Split('\t');
				if (f.Length < 3) continue;
				string k = Unescape(f[1]), v = Unescape(f[2]);
				if (f[0] == "i") _values[k] = int.Parse(v, CultureInfo.InvariantCulture);
				else _values[k] = v;
			}
			return _values;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		/// <summary>
		/// Every Set rewrites the whole file at once; Unity keeps changes in memory and writes them
		/// only on Save or when the application quits.
		/// </summary>
		static void Set(string key, object value) { Values()[key] = value; Save(); }
		static object Get(string key) { object v; return Values().TryGetValue(key, out v) ? v : null; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }
		public static void Save()
		{
			var b = new StringBuilder();
			foreach (var kv in Values())
			{
				string t = kv.Value is int ? "i" : "s";
				string v = System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(_path, b.ToString());
		}
	}
}
