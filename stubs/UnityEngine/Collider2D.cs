// Stand-in for the Unity engine (UnityEngine): a 2D collider, an Aether fixture on its object's body,
// or on a static body of its own when the object has no Rigidbody2D.
using nkast.Aether.Physics2D.Dynamics;

namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		static int nextId;

		public bool isTrigger;
		internal int id = ++nextId;
		internal Fixture fixture;
		Body ownBody;

		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }

		internal abstract Fixture MakeFixture(Body body, Vector3 scale);

		internal void Sync()
		{
			if (fixture != null && (fixture.Body == null || fixture.Body.World == null)) fixture = null;
			if (fixture == null)
			{
				Rigidbody2D rb = attachedRigidbody;
				ownBody = rb == null ? Physics2D.CreateBody(transform, BodyType.Static) : null;
				fixture = MakeFixture(rb != null ? rb.Body() : ownBody, transform.lossyScale);
				fixture.Tag = this;
				fixture.IsSensor = isTrigger;
				fixture.Friction = 0.4f;
			}
			if (ownBody != null) Physics2D.Follow(ownBody, transform);
		}

		public bool OverlapPoint(Vector2 point)
		{
			if (fixture == null) Sync();
			nkast.Aether.Physics2D.Common.Vector2 p = Physics2D.ToAether(point);
			return fixture.TestPoint(ref p);
		}

		internal override void OnCloned()
		{
			id = ++nextId;
			fixture = null;
			ownBody = null;
		}

		internal override void OnDestroyed()
		{
			if (ownBody != null && ownBody.World != null) ownBody.World.Remove(ownBody);
			else if (fixture != null && fixture.Body != null && fixture.Body.World != null) fixture.Body.Remove(fixture);
			fixture = null;
			ownBody = null;
		}
	}
}
