// Stand-in for Unity's Debug and Gizmos (UnityEngine): log messages go to LogReceived only; drawing does nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static event Action<string> LogReceived;
		public static bool isDebugBuild { get { return false; } }
		static void Emit(object message) { var h = LogReceived; if (h != null) h(message == null ? "Null" : message.ToString()); }

		public static void Log(object message) { Emit(message); }
		public static void Log(object message, Object context) { Emit(message); }
		public static void LogWarning(object message) { Emit(message); }
		public static void LogWarning(object message, Object context) { Emit(message); }
		public static void LogError(object message) { Emit(message); }
		public static void LogError(object message, Object context) { Emit(message); }
		public static void LogException(Exception exception) { Emit(exception); }
		public static void LogFormat(string format, params object[] args) { Emit(string.Format(format, args)); }
		public static void ClearDeveloperConsole() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void Break() { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}
