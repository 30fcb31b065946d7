// Stand-in for the Unity engine (UnityEngine): the base of events; a copy made by Instantiate starts with no listeners.
namespace UnityEngine.Events
{
	public abstract class UnityEventBase
	{
	}
}
