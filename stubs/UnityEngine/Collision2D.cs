// Stand-in for the Unity engine (UnityEngine): a contact as one of its two objects is told of it:
// rigidbody is the other body, otherRigidbody its own.
namespace UnityEngine
{
	public class Collision2D
	{
		public Collider2D collider;
		public Collider2D otherCollider;
		public Rigidbody2D rigidbody;
		public Rigidbody2D otherRigidbody;
		public Vector2 relativeVelocity;

		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
