// Stand-in for the Unity engine (UnityEngine): particles. Play emits one burst from the settings
// below at the next step; the particles fly and fall under gravity, and one inside a solid collider sends
// OnParticleCollision(that object) to the system's object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
			public Vector3 velocity;
			public float startSize;
			public float remainingLifetime;
		}

		public Color startColor = Color.white;
		public bool playOnAwake = true;
		/// The count of the burst.
		public int maxParticles = 10;
		public float startSpeed = 2;
		public float startLifetime = 1;
		public float startSize = 0.1f;
		public float gravityModifier = 0;
		/// The burst's spread in degrees about the object's up.
		public float spread = 360;

		List<Particle> particles = new List<Particle>();
		bool playing;
		bool burstDue;

		public bool isPlaying { get { return playing; } }

		void Awake()
		{
			if (playOnAwake) Play();
		}

		/// The burst leaves from where the object is at the next step.
		public void Play()
		{
			if (playing) return;
			playing = true;
			burstDue = true;
		}

		void Burst()
		{
			burstDue = false;
			Vector2 up = transform.rotation * new Vector3(0, 1, 0);
			for (int i = 0; i < maxParticles; i++)
			{
				Particle p = new Particle();
				p.position = transform.position;
				p.velocity = (Vector3)(Turn(up, Random.Range(-spread / 2, spread / 2)) * startSpeed);
				p.startSize = startSize;
				p.remainingLifetime = startLifetime;
				particles.Add(p);
			}
		}

		static Vector2 Turn(Vector2 v, float degrees)
		{
			float s = Mathf.Sin(degrees * Mathf.Deg2Rad), c = Mathf.Cos(degrees * Mathf.Deg2Rad);
			return new Vector2(c * v.x - s * v.y, s * v.x + c * v.y);
		}

		public void Stop()
		{
			playing = burstDue = false;
		}

		public bool IsAlive()
		{
			return burstDue || particles.Count > 0;
		}

		public int GetParticles(Particle[] array)
		{
			int n = System.Math.Min(array.Length, particles.Count);
			particles.CopyTo(0, array, 0, n);
			return n;
		}

		public void SetParticles(Particle[] array, int size)
		{
			particles = new List<Particle>(array);
			particles.RemoveRange(size, particles.Count - size);
		}

		internal void Simulate(float dt)
		{
			if (burstDue) Burst();
			List<GameObject> hit = new List<GameObject>();
			for (int i = particles.Count - 1; i >= 0; i--)
			{
				Particle p = particles[i];
				p.remainingLifetime -= dt;
				if (p.remainingLifetime <= 0)
				{
					particles.RemoveAt(i);
					continue;
				}
				p.velocity = p.velocity + (Vector3)(Physics2D.gravity * gravityModifier * dt);
				p.position = p.position + p.velocity * dt;
				particles[i] = p;
				foreach (Collider2D c in Physics2D.CollidersAt(p.position))
					if (!hit.Contains(c.gameObject)) hit.Add(c.gameObject);
			}
			foreach (GameObject go in hit) Engine.SendToAll(gameObject, "OnParticleCollision", go);
		}

		internal override void OnCloned()
		{
			particles = new List<Particle>();
			playing = burstDue = false;
		}
	}
}
