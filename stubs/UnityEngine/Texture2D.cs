// Stand-in for the Unity engine (UnityEngine): a texture; it holds only its size.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
}
