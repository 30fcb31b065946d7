// Stand-in for the Unity engine (UnityEngine): a sprite on an object; nothing is drawn.
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
