// Stand-in for the Unity engine (UnityEngine): a UI button; a press invokes onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}
}
