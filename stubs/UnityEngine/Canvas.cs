// Stand-in for the Unity engine (UnityEngine): the root of UI elements.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
	}
}
