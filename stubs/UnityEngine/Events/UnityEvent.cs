// Stand-in for the Unity engine (UnityEngine): an event with listeners.
namespace UnityEngine.Events
{
	public class UnityEvent : UnityEventBase
	{
		UnityAction listeners;

		public void AddListener(UnityAction call) { listeners += call; }

		public void Invoke()
		{
			if (listeners != null) listeners();
		}
	}
}
