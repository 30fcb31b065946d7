// Stand-in for the Unity engine (UnityEngine): the kinds of 2D body.
namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Kinematic = 1,
		Static = 2
	}
}
