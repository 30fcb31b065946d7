// Stand-in for the Unity engine (UnityEngine): a touch on the screen.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}
}
