// Stand-in for the Unity engine (UnityEngine): a box collider.
using nkast.Aether.Physics2D.Dynamics;

namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Fixture MakeFixture(Body body, Vector3 scale)
		{
			return body.CreateRectangle(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y), 1, nkast.Aether.Physics2D.Common.Vector2.Zero);
		}
	}
}
