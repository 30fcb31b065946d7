// Stand-in for the Unity engine (UnityEngine): a circle collider.
using nkast.Aether.Physics2D.Dynamics;

namespace UnityEngine
{
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Fixture MakeFixture(Body body, Vector3 scale)
		{
			return body.CreateCircle(radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y)), 1, nkast.Aether.Physics2D.Common.Vector2.Zero);
		}
	}
}
