// Stand-in for the Unity engine (UnityEngine): a component that can be enabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
}
