// Stand-in for the Unity engine (UnityEngine): float maths.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static readonly float Epsilon = float.Epsilon;

		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Abs(float v) { return Math.Abs(v); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Sin(float a) { return (float)Math.Sin(a); }
		public static float Cos(float a) { return (float)Math.Cos(a); }
		public static float Ceil(float v) { return (float)Math.Ceiling(v); }
		/// The shortest difference between two angles in degrees.
		public static float DeltaAngle(float current, float target)
		{
			float d = (target - current) % 360;
			if (d > 180) d -= 360;
			// A difference of exactly -180 stays -180 here (current 180, target 0), where Unity's
			// DeltaAngle gives 180.
			if (d < -180) d += 360;
			return d;
		}
	}
}
