// Stand-in for the Unity engine (UnityEngine): a callback of a UnityEvent with an argument.
namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);
}
