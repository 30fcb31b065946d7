// Stand-in for the Unity engine (UnityEngine): key codes.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
