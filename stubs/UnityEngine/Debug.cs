// Stand-in for Unity's Debug and Gizmos (UnityEngine): log messages go to LogReceived only; drawing does nothing.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static event Action<string> LogReceived;
		static void Emit(object message) { var h = LogReceived; if (h != null) h(message == null ? "Null" : message.ToString()); }

		public static void Log(object message) { Emit(message); }
		/// <summary>
		/// Errors reach LogReceived like plain logs, untyped; Unity marks them as errors.
		/// </summary>
		public static void LogError(object message) { Emit(message); }
		public static void ClearDeveloperConsole() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
