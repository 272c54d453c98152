// Stand-in for Unity's Random (UnityEngine): seedable generator; Range(int,int) excludes max, Range(float,float) includes it.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static int _seed = Environment.TickCount;
		static System.Random _rng = new System.Random(_seed);

		public static int seed { get { return _seed; } set { InitState(value); } }
		public static void InitState(int seed) { _seed = seed; _rng = new System.Random(seed); }

		public static float value { get { return _rng.Next(0, 0x1000001) / 16777216f; } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max)
		{
			if (max > min) return min + _rng.Next(max - min);
			if (max < min) return min - _rng.Next(min - max);
			return min;
		}
		public static Vector3 onUnitSphere { get { return insideUnitSphere.normalized; } }
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 p;
				do p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (p.sqrMagnitude > 1f || p.sqrMagnitude < 1e-8f);
				return p;
			}
		}
		public static Vector2 insideUnitCircle
		{
			get
			{
				Vector2 p;
				do p = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); while (p.sqrMagnitude > 1f);
				return p;
			}
		}
		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
