// Stand-in for the Unity engine (UnityEngine): frame time. A frame is 0.02 s of unscaled time.
namespace UnityEngine
{
	public static class Time
	{
		public const float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
}
