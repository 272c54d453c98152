// Stand-in for Unity's Application, Screen, Resolution and QualitySettings (UnityEngine): values the host and game set.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		internal static int _loadedLevel;
		internal static string _loadedLevelName = "";
		public static int loadedLevel { get { return _loadedLevel; } }
		public static string loadedLevelName { get { return _loadedLevelName; } }
		public static bool isEditor { get { return false; } }

		/// <summary>
		/// Unlike Unity's per-user platform folder, this path comes from the GAME_DATA_DIR
		/// environment variable or a savedata folder under the working directory, and it is created
		/// on each read.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				p = Path.GetFullPath(string.IsNullOrEmpty(p) ? "savedata" : p);
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static void LoadLevel(string name)
		{
			int i = Array.IndexOf(EngineHost.SceneNames, name);
			if (i < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			EngineHost._pendingLoad = i;
		}
		public static void Quit() { EngineHost.QuitRequested = true; }
		/// <summary>
		/// Only logs the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
		public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static bool fullScreen;
		public static bool showCursor = true, lockCursor;
		public static Resolution[] resolutions
		{
			get
			{
				int[] s = { 800, 600, 1024, 768, 1280, 720, 1366, 768, 1600, 900, 1920, 1080 };
				var r = new Resolution[s.Length / 2];
				for (int i = 0; i < r.Length; i++) r[i] = new Resolution { width = s[i * 2], height = s[i * 2 + 1], refreshRate = 60 };
				return r;
			}
		}
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int _level = 3;
		public static int GetQualityLevel() { return _level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { _level = Math.Max(0, Math.Min(names.Length - 1, index)); }
	}
}
