// Stand-in for Unity's Mathf.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Single-precision math over System.Math; double results are cast to float.
	/// </summary>
	public static class Mathf
	{
		public const float PI = 3.14159274f;

		public const float Deg2Rad = PI / 180f;

		public const float Rad2Deg = 180f / PI;

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}

		public static float Clamp(float value, float min, float max)
		{
			return (value < min) ? min : ((value > max) ? max : value);
		}

		public static float Max(float a, float b)
		{
			return (a > b) ? a : b;
		}

		public static int CeilToInt(float f)
		{
			return (int)Math.Ceiling(f);
		}
	}
}
