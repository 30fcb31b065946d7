// Stand-in for the Unity engine (UnityEngine): a mask cut from a sprite; it holds its values.
namespace UnityEngine
{
	public class SpriteMask : Component
	{
		public Sprite sprite;
		public float alphaCutoff = 0.2f;
		public bool isCustomRangeActive;
		public int frontSortingLayerID, frontSortingOrder, backSortingLayerID, backSortingOrder;
	}
}
