// Stand-in for the Unity engine (UnityEngine): the log, printed a line a message.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}
}
