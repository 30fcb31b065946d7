// Stand-in for the Unity engine (UnityEngine): 2D physics, handed on to Aether.Physics2D. Each fixed
// step moves the bodies whose transforms scripts moved, steps the world, writes the bodies back
// to their transforms, and sends the contact and trigger messages to both objects.
using System.Collections.Generic;
using nkast.Aether.Physics2D.Collision;
using nkast.Aether.Physics2D.Dynamics;
using nkast.Aether.Physics2D.Dynamics.Contacts;
using AVector2 = nkast.Aether.Physics2D.Common.Vector2;

namespace UnityEngine
{
	public static class Physics2D
	{
		/// <summary>
		/// The world takes this value only when Reset makes it, so a later change reaches the
		/// bodies only after the next Reset; in Unity a change takes effect at once.
		/// </summary>
		public static Vector2 gravity = new Vector2(0, -9.81f);

		internal static World world;
		static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();
		static Dictionary<Body, Vector2> before = new Dictionary<Body, Vector2>();

		internal static void Reset()
		{
			world = new World(ToAether(gravity));
			touching.Clear();
		}

		internal static AVector2 ToAether(Vector2 v) { return new AVector2(v.x, v.y); }
		internal static Vector2 ToUnity(AVector2 v) { return new Vector2(v.X, v.Y); }

		internal static Body CreateBody(Transform t, BodyType type)
		{
			if (world == null) Reset();
			Body body = world.CreateBody(ToAether(t.position), t.rotation.eulerAngles.z * Mathf.Deg2Rad, type);
			// Bodies never sleep in this stub; Unity's bodies may sleep when they come to rest.
			body.SleepingAllowed = false;
			return body;
		}

		/// Moves the body to its transform when a script has moved or turned the transform.
		internal static void Follow(Body body, Transform t)
		{
			AVector2 p = ToAether(t.position);
			float angle = t.rotation.eulerAngles.z * Mathf.Deg2Rad;
			float diff = Mathf.Abs(Mathf.DeltaAngle(angle * Mathf.Rad2Deg, body.Rotation * Mathf.Rad2Deg));
			if ((p - body.Position).LengthSquared() > 1e-8f || diff > 1e-3f) body.SetTransform(p, angle);
		}

		internal static void Step(float dt)
		{
			if (world == null) Reset();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Collider2D) ((Collider2D)c).Sync();
					if (c is Rigidbody2D && ((Rigidbody2D)c).body != null) bodies.Add((Rigidbody2D)c);
				}
			}
			before.Clear();
			foreach (Rigidbody2D rb in bodies)
			{
				Follow(rb.body, rb.transform);
				before[rb.body] = rb.velocity;
			}
			world.Step(dt);
			foreach (Rigidbody2D rb in bodies) rb.WriteBack();

			Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
			foreach (Contact contact in world.ContactList)
			{
				if (!contact.IsTouching) continue;
				Collider2D a = contact.FixtureA.Tag as Collider2D, b = contact.FixtureB.Tag as Collider2D;
				if (a == null || b == null) continue;
				long key = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
				now[key] = new Collider2D[] { a, b };
			}
			Dictionary<long, Collider2D[]> old = touching;
			touching = now;
			foreach (KeyValuePair<long, Collider2D[]> pair in now)
				Dispatch(pair.Value[0], pair.Value[1], old.ContainsKey(pair.Key) ? "Stay" : "Enter");
			foreach (KeyValuePair<long, Collider2D[]> pair in old)
				if (!now.ContainsKey(pair.Key)) Dispatch(pair.Value[0], pair.Value[1], "Exit");

			// Particles move in the fixed physics step here, not with each frame as in Unity.
			foreach (ParticleSystem ps in Object.FindObjectsOfType<ParticleSystem>()) ps.Simulate(dt);
		}

		static void Dispatch(Collider2D a, Collider2D b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				if (a) Engine.SendToAll(a.gameObject, "OnTrigger" + phase + "2D", b);
				if (b) Engine.SendToAll(b.gameObject, "OnTrigger" + phase + "2D", a);
				return;
			}
			if (a) Engine.SendToAll(a.gameObject, "OnCollision" + phase + "2D", Collide(a, b));
			if (b) Engine.SendToAll(b.gameObject, "OnCollision" + phase + "2D", Collide(b, a));
		}

		/// What self is told of its contact with other; the velocities are those before the step.
		static Collision2D Collide(Collider2D self, Collider2D other)
		{
			Collision2D c = new Collision2D();
			c.collider = other;
			c.otherCollider = self;
			c.rigidbody = other.attachedRigidbody;
			c.otherRigidbody = self.attachedRigidbody;
			c.relativeVelocity = Velocity(other) - Velocity(self);
			return c;
		}

		static Vector2 Velocity(Collider2D c)
		{
			Vector2 v;
			return c.attachedRigidbody != null && c.attachedRigidbody.body != null && before.TryGetValue(c.attachedRigidbody.body, out v) ? v : Vector2.zero;
		}

		/// The solid colliders that hold the point.
		internal static List<Collider2D> CollidersAt(Vector2 point)
		{
			List<Collider2D> found = new List<Collider2D>();
			AVector2 p = ToAether(point);
			AABB box = new AABB(p - new AVector2(0.01f), p + new AVector2(0.01f));
			world.QueryAABB(f =>
			{
				Collider2D c = f.Tag as Collider2D;
				if (c != null && !f.IsSensor && f.TestPoint(ref p) && !found.Contains(c)) found.Add(c);
				return true;
			}, ref box);
			return found;
		}
	}
}
