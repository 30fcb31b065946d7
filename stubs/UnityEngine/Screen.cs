// Stand-in for the Unity engine (UnityEngine): the screen's size in pixels.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}
}
