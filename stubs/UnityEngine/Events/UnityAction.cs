// Stand-in for the Unity engine (UnityEngine): a callback of a UnityEvent.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
