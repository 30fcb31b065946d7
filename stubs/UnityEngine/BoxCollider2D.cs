// Stand-in for the Unity engine (UnityEngine): a box collider.
using nkast.Aether.Physics2D.Dynamics;

namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Fixture MakeFixture(Body body, Vector3 scale)
		{
			return body.CreateRectangle(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y), 1, Physics2D.ToAether(offset));
		}
	}
}
