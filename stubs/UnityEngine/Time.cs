// Stand-in for Unity's Time (UnityEngine): deterministic frames of 1/30 s, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		internal const float FrameLength = 1f / 30f;
		internal static double _time, _fixedTime, _realtime;
		internal static float _dt = FrameLength, _fixedAcc;
		internal const float Eps = 1e-5f;
		internal static int _frameCount;
		internal static bool _inFixed;
		static float _timeScale = 1f;

		public static float time { get { return (float)(_inFixed ? _fixedTime : _time); } }
		public static float deltaTime { get { return _inFixed ? fixedDeltaTime : _dt; } }
		public static float fixedDeltaTime = FrameLength;
		public static float fixedTime { get { return (float)_fixedTime; } }
		/// <summary>
		/// Advances by exactly 1/30 s per frame whatever the wall clock does; Unity reads the real
		/// time elapsed since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)_realtime; } }
		public static int frameCount { get { return _frameCount; } }
		public static float timeScale { get { return _timeScale; } set { _timeScale = value < 0f ? 0f : value; } }

		static float _timeScaleAtBegin = 1f;
		internal static void _BeginFrame() { _timeScaleAtBegin = _timeScale; _dt = FrameLength * _timeScale; }
		internal static void _EndFrame() { _time += 1.0 / 30.0 * _timeScaleAtBegin; _realtime += 1.0 / 30.0; _frameCount++; }
		internal static void _Reset()
		{
			_time = _fixedTime = _realtime = 0; _fixedAcc = 0f; _frameCount = 0; _inFixed = false;
			_timeScale = _timeScaleAtBegin = 1f; fixedDeltaTime = FrameLength; _dt = FrameLength;
		}
	}
}
