// Stand-in for the Unity engine (UnityEngine): the application.
namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;
		/// The folder of saved data; the player sets it.
		public static string persistentDataPath = "save";

		/// Ends the player after this frame.
		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			System.Console.WriteLine("open url: " + url);
		}
	}
}
