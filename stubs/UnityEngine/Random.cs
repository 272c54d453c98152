// Stand-in for Unity's Random (UnityEngine): seedable generator; Range(int,int) excludes max, Range(float,float) includes it.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random _rng = new System.Random(Environment.TickCount);

		public static void InitState(int seed) { _rng = new System.Random(seed); }

		public static float value { get { return _rng.Next(0, 0x1000001) / 16777216f; } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max)
		{
			if (max > min) return min + _rng.Next(max - min);
			if (max < min) return min - _rng.Next(min - max);
			return min;
		}
	}
}
