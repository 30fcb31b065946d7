// Stand-in for the Unity engine (UnityEngine): an event with listeners that take an argument.
namespace UnityEngine.Events
{
	public class UnityEvent<T0> : UnityEventBase
	{
		UnityAction<T0> listeners;

		public void AddListener(UnityAction<T0> call) { listeners += call; }

		public void Invoke(T0 arg0)
		{
			if (listeners != null) listeners(arg0);
		}
	}
}
