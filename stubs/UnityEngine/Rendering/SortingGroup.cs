// Stand-in for the Unity engine (UnityEngine): a group sorted as one; it holds its values.
namespace UnityEngine.Rendering
{
	public class SortingGroup : Behaviour
	{
		public int sortingLayerID;
		public int sortingOrder;
	}
}
