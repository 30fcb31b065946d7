// Stand-in for the Unity engine (UnityEngine): a trail behind an object; it holds its values.
namespace UnityEngine
{
	public class TrailRenderer : Component
	{
		public float widthMultiplier = 1;
		public Color startColor = Color.white;
		public Color endColor = Color.white;
	}
}
