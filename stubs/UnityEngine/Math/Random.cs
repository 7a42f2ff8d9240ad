// Stand-in for UnityEngine (engine): Random, a random number source
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random ();

		// 0..1, both ends included.
		public static float value { get { return source.Next (0, (1 << 24) + 1) / (float)(1 << 24); } }

		// min..max, both ends included.
		public static float Range (float min, float max) { return min + (max - min) * value; }

		// min included, max excluded; min when they are equal; (max, min] when max is below min.
		public static int Range (int min, int max)
		{
			if (min < max) return source.Next (min, max);
			if (min > max) return source.Next (max + 1, min + 1);
			return min;
		}
	}
}
