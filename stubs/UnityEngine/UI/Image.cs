// Stand-in for the Unity engine (UnityEngine): a UI image.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
