// Stand-in for the Unity engine (UnityEngine): a 2D body; its Aether body is made with its first collider.
// Like the engine's, a destroyed body throws when it is used.
using System;
using nkast.Aether.Physics2D.Dynamics;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		RigidbodyType2D type = RigidbodyType2D.Dynamic;
		Vector2 startVelocity;
		float startAngularVelocity;
		internal Body body;

		public RigidbodyType2D bodyType
		{
			get { return Alive().type; }
			set
			{
				Alive().type = value;
				if (body != null) body.BodyType = Kind(value);
			}
		}

		/// Angular velocity in degrees a second.
		public float angularVelocity
		{
			get { return Alive().body != null ? body.AngularVelocity * Mathf.Rad2Deg : startAngularVelocity; }
			set
			{
				Alive().startAngularVelocity = value;
				if (body != null) body.AngularVelocity = value * Mathf.Deg2Rad;
			}
		}

		public Vector2 velocity
		{
			get { return Alive().body != null ? Physics2D.ToUnity(body.LinearVelocity) : startVelocity; }
			set
			{
				Alive().startVelocity = value;
				if (body != null) body.LinearVelocity = Physics2D.ToAether(value);
			}
		}

		Rigidbody2D Alive()
		{
			if (destroyed) throw new InvalidOperationException("The Rigidbody2D of " + gameObject.name + " has been destroyed but is still used.");
			return this;
		}

		static BodyType Kind(RigidbodyType2D t)
		{
			return t == RigidbodyType2D.Dynamic ? BodyType.Dynamic : t == RigidbodyType2D.Kinematic ? BodyType.Kinematic : BodyType.Static;
		}

		internal Body Body()
		{
			if (body != null) return body;
			body = Physics2D.CreateBody(transform, Kind(type));
			body.Tag = this;
			body.LinearVelocity = Physics2D.ToAether(startVelocity);
			body.AngularVelocity = startAngularVelocity * Mathf.Deg2Rad;
			return body;
		}

		/// Moves the transform to where the step left the body.
		internal void WriteBack()
		{
			if (type == RigidbodyType2D.Static) return;
			Vector3 p = transform.position;
			transform.position = new Vector3(body.Position.X, body.Position.Y, p.z);
			Vector3 e = transform.rotation.eulerAngles;
			transform.rotation = Quaternion.Euler(e.x, e.y, body.Rotation * Mathf.Rad2Deg);
		}

		internal override void OnCloned()
		{
			body = null;
		}

		internal override void OnDestroyed()
		{
			if (body != null && body.World != null) body.World.Remove(body);
			body = null;
		}
	}
}
