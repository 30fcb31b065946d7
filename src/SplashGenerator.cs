/*
 * Turns particles that hit a BlockSplashed into splashes. On each collision it copies the live
 * particles into a list and removes each one whose sampled ring touches the block's collider. Each
 * removed particle is reported to the SplashDirector with its position and colour, and the
 * survivors are written back. The object destroys itself once the system is no longer alive.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplashGenerator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        splashDirector = GameObject.FindObjectOfType<SplashDirector>();
	    ps = GetComponent<ParticleSystem>();

        particles = new List<ParticleSystem.Particle>();
        // The buffer holds 100 entries, so at most 100 particles are read back per collision.
        temp_particles = new ParticleSystem.Particle[100];
	}

    /// <summary>
    /// set before ps check first start
    /// </summary>
    public void SetColor(Color color)
    {
        this.color = color;
        GetComponent<ParticleSystem>().startColor = this.color;
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate () {
		
        if (!ps.IsAlive())
        {
            GameObject.Destroy(this.gameObject);
        }
	}

    private void UpdateParticleFromPS()
    {
        int num = ps.GetParticles(temp_particles);

        // fill actual list of particles
        particles.Clear();
        for (int i = 0; i < num; i++)
        {
            particles.Add(temp_particles[i]);
        }
    }


    private void UpdateParticleToPS()
    {
        // Survivors are copied to the front of the buffer, and SetParticles uses only the first
        // particles.Count entries, so stale entries at the tail are ignored.
        int i = 0;
        foreach (ParticleSystem.Particle p in particles)
        {
            temp_particles[i++] = p;
        }

        // fill system particles 
        ps.SetParticles(temp_particles, particles.Count);
    }
        
    void OnParticleCollision(GameObject other)
    {
        BlockSplashed b = other.GetComponent<BlockSplashed>();
        if (b == null)
            return;

        UpdateParticleFromPS();

        int i = 0;
        while (i < particles.Count)
        {
            ParticleSystem.Particle p = particles[i];

            Vector2 curPos = p.position;

            Collider2D col = other.GetComponent<Collider2D>();
            // Tests points at 1.5 times the particle's start size, so particles near the block
            // count as well as those inside it.
            if(checkPointInCollider2D(col, curPos,p.startSize*1.5f) )
            {
                // Not advancing i after RemoveAt keeps the particle that shifts into slot i from
                // being skipped.
                particles.RemoveAt(i);

                if (splashDirector != null)
                {
                    splashDirector.AddSplash(curPos, color, Vector2.up * 2f, b, false);
                }
            }
            else
            {
                ++i;
            }
        }

        UpdateParticleToPS();
    }


    bool checkPointInCollider2D(Collider2D collider, Vector2 p, float r)
    {
        // Samples six points evenly around a circle of radius r, at 0, 60, ... 300 degrees; the
        // centre p itself is never tested.
        int num = 6;
        for (int i = 0; i < num; i++)
        {
            float k = (float)i / num;
            float a = 2f * Mathf.PI * k;
            Vector2 next_p = new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * r + p;
            if (collider.OverlapPoint(next_p))
            {
                return true;
            }
        }

        return false;
    }

    ParticleSystem ps;
    List<ParticleSystem.Particle> particles;
    ParticleSystem.Particle[] temp_particles;

    SplashDirector splashDirector;

    Color color = Color.blue;
}
