// Stand-in for the Unity engine (UnityEngine): random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }

		/// The maximum is excluded.
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }

		/// The maximum is included.
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
