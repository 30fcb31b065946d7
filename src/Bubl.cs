/*
 * Drives the player's ball. The physics body moves, and a separate visible object spawned from a
 * prefab follows it: it is turned to face the velocity and stretched by speed plus a short squash
 * pulse after hard hits. Hitting a splashable block asks SplashDirector for a splash, and a
 * generator is allowed only after more than 0.3 s without contact. Drills kill the ball, and
 * reaching the exit plays its finish effects. State changes are stored first and applied to the
 * body type in FixedUpdate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TALNOVIO;

public class Bubl : MonoBehaviour
{
    public ParticleSystem prefab_ps_blot_slide;
    public ParticleSystem prefab_ps_blot_boom;
    public ParticleSystem prefab_ps_dead;
    public ParticleSystem prefab_ps_reach_end;
    public Pancake prefab_pc;
    public AnimationCurve curve_speed_of_speed_delta = null;
    public GameObject prefab_bubl_visible = null;
    public AnimationCurve curve_bounce_diform = null;
    public AnimationCurve curve_hit_diform = null;
    public AnimationCurve curve_fade_trail = null;

    /* fields */
    private Rigidbody2D rb;
    private SplashDirector splashDirector;
    private ParticleSystem ps_blot_slide;
    private RigidbodyType2D nextRigidBodyType;
    /// <summary>
    /// The default is so large that speed is practically uncapped unless a value is set on the
    /// object.
    /// </summary>
    public float maxLinearSpeed = 10000000;
    /// <summary>
    /// LIVE maps to a Dynamic body and SLEEP to a Static one; Start applies the value set on the
    /// object.
    /// </summary>
    public StateBubl stateBubl = StateBubl.SLEEP;
    private BulbDirector bublDirector;
    private Color colorBubl = Color.white;
    private GameObject bubl_visible;
    private bool allowMove = true;
    /// <summary>
    /// Counts enter and stay contacts since the last Update, which resets it to zero.
    /// </summary>
    private int cntCollisionsCurrentFrame = 0;
    /// <summary>
    /// Counts seconds with no contact; a splash block hit resets it.
    /// </summary>
    private float dtFromLastCollision = 0f;
    private float last_hit_mag = -1;
    private float dt_hit_diform = -1;
    private bool enable_hit_diform = true;
    private float add_hit_scale = 0f;
    private float prev_angle = 0;
    /// <summary>
    /// Base scale and trail width read once in Start; the squash factors multiply these.
    /// </summary>
    private float scale_visible_ethalon = -1;
    private float trail_width_ethalon = -1;
    private float alpha_trail_ethalon = -1;
    /* fields */
    private int cnt_portals = 0;
    /// <summary>
    /// Example: 0.25 s since the last contact gives false, 0.35 s gives true.
    /// </summary>
    bool AllowCreateSplashGenerator()
    {
        if (dtFromLastCollision > 0.3f)
            return true;
        return false;
    }

    /// <summary>
    /// The visible object is spawned here, before anything reads it in Update or LateUpdate.
    /// </summary>
    void Start()
    {
        bubl_visible = Instantiate(prefab_bubl_visible);

        scale_visible_ethalon = bubl_visible.transform.localScale.x;
        trail_width_ethalon = bubl_visible.GetComponent<TrailRenderer>().widthMultiplier;

        rb = GetComponent<Rigidbody2D>();
        splashDirector = FindObjectOfType<SplashDirector>();
        nextRigidBodyType = rb.bodyType;

        ps_blot_slide = Instantiate(prefab_ps_blot_slide);
        ps_blot_slide.Stop();
        ps_blot_slide.startColor = colorBubl;

        bublDirector = FindObjectOfType<BulbDirector>();
        // The colour is set only when a BulbDirector exists; otherwise the ball keeps the default
        // white.
        if (bublDirector != null)
        {
            SetColor(FindObjectOfType<ColorContainer>().GetRandColorSplash());
        }

        SetState(stateBubl);
    }

    #region public methods
    /// <summary>
    /// The body type is not changed here; FixedUpdate applies nextRigidBodyType on the next physics
    /// step. States other than LIVE and SLEEP keep the previous type.
    /// </summary>
    public void SetState(StateBubl state)
    {
        stateBubl = state;

        if (stateBubl == StateBubl.LIVE)
            nextRigidBodyType = RigidbodyType2D.Dynamic;
        else if (stateBubl == StateBubl.SLEEP)
            nextRigidBodyType = RigidbodyType2D.Static;
    }


    public void SetColor(Color color)
    {
        colorBubl = GameDirector.instance.ColorCont().bubl;

        if (bubl_visible != null)
        {
            SpriteRenderer sr = bubl_visible.GetComponent<SpriteRenderer>();
            sr.color = colorBubl;

            TrailRenderer tr = bubl_visible.GetComponent<TrailRenderer>();
            Color s_color = colorBubl;
            Color e_color = colorBubl;
            s_color.a = tr.startColor.a;
            e_color.a = tr.endColor.a;
            tr.startColor = s_color;
            tr.endColor = e_color;
        }
    }
    #endregion

    /// <summary>
    /// The collision counter is cleared last, so the timer update sees contacts from the physics
    /// steps since the previous frame.
    /// </summary>
    void Update ()
    {
        UpdateDtFromLastCollision();
        updatePSBlotSlide();
        UpdateForm();
        cntCollisionsCurrentFrame = 0;
    }

    /// <summary>
    /// Impacts below 3 are ignored. Pulse length is 0.4 s plus up to 0.2 s: magnitude 8 gives 0.5
    /// s, and 16 or more gives 0.6 s. A new pulse cannot start until the running one ends.
    /// </summary>
    void HitForDiform(float mag)
    {
        if (mag < 3)
            return;
        if (enable_hit_diform)
        {
            dt_hit_diform = 0.4f + 0.2f * Mathf.Clamp01(mag / 16);
            last_hit_mag = mag;
            StartCoroutine(UpdateFormForHit());
            enable_hit_diform = false;
        }
    }

    /// <summary>
    /// Counts down the remaining pulse time and evaluates the curve at it each frame. Strength is
    /// 0.6 times the force factor, so magnitude 8 gives at most 0.3 times the curve value.
    /// </summary>
    IEnumerator UpdateFormForHit()
    {
        float k_scale_for_force = Mathf.Clamp01(last_hit_mag / 16);
        for (float dt = dt_hit_diform; dt >= 0; dt -= Time.deltaTime)
        {
            float k_scale_for_dt = curve_hit_diform.Evaluate(dt);
            add_hit_scale = 0.6f * k_scale_for_force * k_scale_for_dt;
            dt_hit_diform -= Time.deltaTime;
            yield return null;
        }
        enable_hit_diform = true;
    }

    /// <summary>
    /// Runs every frame and sets the visible object's rotation, scale and trail width from the
    /// current velocity.
    /// </summary>
    void UpdateForm()
    {
        Transform vis_tt = bubl_visible.transform;
        Vector2 rb_current_velocity = rb.velocity;

        float speed_rotate = 10;
        float dt = Mathf.Clamp01(speed_rotate * Time.deltaTime);
        dt = 1;
        // prev_angle holds the rotation already applied, so rotating by the difference keeps the
        // sprite aligned with the direction of motion.
        float current_angle = Vector2.SignedAngle(rb_current_velocity, Vector2.right);
        float delta_angle = (current_angle - prev_angle) * dt;
        vis_tt.Rotate(new Vector3(0, 0, -delta_angle));
        prev_angle += delta_angle;

        // Speed is mapped to 0..1 at 10 units/s. If the curve returns 0.5 and there is no hit
        // pulse, x becomes 1.25 and y becomes 0.875, so the ball flattens along its motion.
        float k_velocity = Mathf.Clamp01(rb_current_velocity.magnitude / 10);
        k_velocity = curve_bounce_diform.Evaluate(k_velocity);
        float add_scale = 0.5f * k_velocity;
        float cur_scale_x = 1 + add_scale + add_hit_scale;
        float cur_scale_y = 1 - add_scale * 0.6f - add_hit_scale;

        // Both axes are held between 0.6 and 1.4 times the base scale, even when a hit pulse adds
        // to the stretch.
        cur_scale_x = Mathf.Clamp(cur_scale_x, 0.6f, 1.4f);
        cur_scale_y = Mathf.Clamp(cur_scale_y, 0.6f, 1.4f);
        vis_tt.localScale = new Vector3(
            scale_visible_ethalon * cur_scale_x,
            scale_visible_ethalon * cur_scale_y,
            0
            );

        // The trail narrows together with the ball's squashed height.
        bubl_visible.GetComponent<TrailRenderer>().widthMultiplier = trail_width_ethalon * cur_scale_y;
    }

    /// <summary>
    /// Trail start alpha follows speed mapped to 0..1 at 5 units/s, so the trail fades as the ball
    /// slows.
    /// </summary>
    void _UpdateFadeTrail()
    {
        Vector2 rb_current_velocity = rb.velocity;
        float _x = rb_current_velocity.magnitude;
        float k = Mathf.Clamp01(_x / 5);
        k = curve_fade_trail.Evaluate(k);
        TrailRenderer tr = bubl_visible.GetComponent<TrailRenderer>();
        Color cur_color = tr.startColor;

        // The first alpha read is kept as the full-speed baseline, which stops the fade from
        // compounding.
        if (alpha_trail_ethalon < 0)
            alpha_trail_ethalon = cur_color.a;

        cur_color.a = alpha_trail_ethalon * k;
        tr.startColor = cur_color;
    }

    #region SPLASH GENERATORS

    //метод увеличивает счетчик времени с последнего создания sg
    void UpdateDtFromLastCollision()
    {
        // Any contact counted this frame freezes the timer, so staying in contact keeps generators
        // blocked.
        if (cntCollisionsCurrentFrame == 0)
            dtFromLastCollision += Time.deltaTime;
    }
    //Сбрасываем таймер с момента коллизии. Установить в момент создания sg
    void DoneNewGenerator()
    {
        // Called on every splash block hit, whether or not a generator was allowed.
        dtFromLastCollision = 0;
    }
    #endregion

#region ps_blot_slide
    void updatePSBlotSlide()
    {
        ps_blot_slide.transform.position = transform.position;
    }
    void runPSBlotSlide(bool run, Vector2 normal)
    {
        if (!run)
            ps_blot_slide.Stop();
        else if (!ps_blot_slide.isPlaying)
            ps_blot_slide.Play();
    }
#endregion

    /// <summary>
    /// Runs after physics, so the visible object is placed at the final position for this frame.
    /// </summary>
    void LateUpdate()
    {
        correctVelocity();
        bubl_visible.transform.position = transform.position;
        _UpdateFadeTrail();
    }

    /// <summary>
    /// Changing the body type in the physics step keeps the switch out of collision callbacks.
    /// </summary>
    void FixedUpdate()
    {
        if (rb.bodyType != nextRigidBodyType)
            rb.bodyType = nextRigidBodyType;
    }
    
    /// <summary>
    /// Replaces the whole velocity; with a unit normal the resulting speed equals force.
    /// </summary>
    public void Jump(Vector2 norm, float force = 8)
    {
        rb.velocity = norm*force;
    }

    /// <summary>
    /// Turns the current velocity through the Rotate extension.
    /// </summary>
    public void RotateVelocity(float degrees)
    {
        Vector2 vel = rb.velocity;
        rb.velocity = vel.Rotate(degrees);
    }

#region portals
    bool InPortal()
    {
        return (cnt_portals > 0);
    }
#endregion

#region presets velocity
    /// <summary>
    /// Capping is skipped while the portal counter is positive.
    /// </summary>
    void correctVelocity()
    {
        if (InPortal())
            return;

        if (rb.velocity.magnitude > maxLinearSpeed)
        {
            rb.velocity = rb.velocity.normalized * maxLinearSpeed;
        }
    }
#endregion
    /// <summary>
    /// Every contact counts for the splash timer and also feeds the squash pulse at the end.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        allowMove = true;
        {
            cntCollisionsCurrentFrame++;
            BlockSplashed script = collision.rigidbody.gameObject.GetComponent<BlockSplashed>();
            if (script)
            {
                // The allowance is read before DoneNewGenerator resets the timer.
                bool allowCreate = AllowCreateSplashGenerator();

                //создаем магический sg
                Vector2 pos = transform.position;
                Color colorSG = FindObjectOfType<ColorContainer>().GetRandColorSplash();
                splashDirector.AddSplash(pos, 
                    colorSG,
                    collision.relativeVelocity,
                    script, allowCreate);
                DoneNewGenerator();

                if (allowCreate)
                    MainDirector.Instance().Sounds().PLay("splash_generator");
            }
            // A drill adds a splash with a fixed sideways velocity and no generator, then kills
            // the ball.
            if (collision.rigidbody.transform.tag == "Drill")
            {
                Color c = FindObjectOfType<ColorContainer>().GetRandColorSplash();
                splashDirector.AddSplash(pos: transform.position,
                    color: c,
                    relative_velocity: 10 * Vector2.right,
                    bls: script,
                    sg: false);

                Dead();
            }
            // In Unity's Collision2D, otherRigidbody is this ball's own body, so a sleeping ball
            // wakes itself on contact.
            if (collision.otherRigidbody.transform.tag == "Bubl")
            {
                Bubl bubl = collision.otherRigidbody.gameObject.GetComponent<Bubl>();
                if (bubl.stateBubl == StateBubl.SLEEP)
                    bubl.SetState(StateBubl.LIVE);
            }
		}
        {
            HitForDiform(collision.relativeVelocity.magnitude);
        }
    }

    #region update dead
    /// <summary>
    /// The rigidbody is removed at once so physics stops, and with it the script's updates and
    /// moves, while the visuals and the object live 0.1 s longer. The death is reported to
    /// GameDirector.
    /// </summary>
    void Dead()
    {
        {
            ParticleSystem ps = Instantiate(prefab_ps_dead);
            ps.transform.position = transform.position;

            Pancake pancake = Instantiate(prefab_pc);
            pancake.Init(0.5f,0.3f,0.6f,colorBubl,transform.position);
            pancake.Run();

            Destroy(rb);
            enabled = false;
            allowMove = false;
            Destroy(bubl_visible, 0.1f);
            Destroy(ps_blot_slide.gameObject, 0.1f);
            Destroy(gameObject, 0.1f);

            GameDirector.instance.AddGameSessionEvent(GameSessionEvent.BUBL_DIE);

            MainDirector.Instance().Sounds().PLay("bubl_deal");
        }
    }
    #endregion

    #region end level 
    /// <summary>
    /// Uses the same teardown as Dead but keeps the rigidbody and reports nothing, because
    /// EndLevelPoint sends the session event.
    /// </summary>
    public void OnReachEnd()
    {
        {
            ParticleSystem ps = Instantiate(prefab_ps_reach_end);
            ps.transform.position = transform.position;

            Pancake pancake = Instantiate(prefab_pc);
            pancake.Init(0.9f, 0.1f, 1.1f, colorBubl,transform.position);
            pancake.Run();

            Destroy(bubl_visible, 0.1f);
            Destroy(ps_blot_slide.gameObject, 0.1f);
            Destroy(gameObject, 0.1f);
        }
    }
    #endregion

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Leaving through a Beyond trigger removes the ball without death effects or an event.
        if (collider.gameObject.tag == "Beyond")
        {
            Destroy(bubl_visible, 0.1f);
            Destroy(ps_blot_slide.gameObject, 0.1f);
            Destroy(gameObject, 0.1f);
        }
        if (collider.gameObject.tag == "Portal")
        {
            cnt_portals++;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Portal")
        {
            cnt_portals--;
        }
    }

    /// <summary>
    /// Sets horizontal speed to three times the distance along x and keeps vertical speed. Example:
    /// a target 2 units to the right gives vx 6.
    /// </summary>
    public void MoveTo(Vector2 p)
    {
        Vector2 from = transform.position;
        Vector2 delta = p - from;

        Vector2 currentVelocity = rb.velocity;
        currentVelocity.x = delta.x * 3;
        rb.velocity = currentVelocity;
    }
    private bool tmp_toRight = false;
    /// <summary>
    /// Called each frame while input is held. Horizontal push grows with hold time and is capped at
    /// 6 units/s, and spin is set to roll in the direction of travel.
    /// </summary>
    public void Move(bool toRight)
    {
        if (!allowMove)
            return;
        if (InPortal())
            return;
        Debug.Log("Move");
        // Reversing direction restarts the ramp from zero.
        if (tmp_toRight != toRight)
            DontMove();

        tmp_toRight = toRight;


        float dt_of_curve = 6;
        dt_cur_move_x += Time.deltaTime;
        float k_speed_delta = 0f;
        // For the first 6 s the curve is sampled at time/6; after that the factor stays at 1.
        if (dt_cur_move_x <= dt_of_curve)
        {
            k_speed_delta = curve_speed_of_speed_delta.Evaluate(dt_cur_move_x / dt_of_curve);
        }
        else
        {
            k_speed_delta = 1;
        }

        int side = toRight ? 1 : -1;
        // The push grows with hold time: after 1 s at factor 1 it is 10.2, which alone exceeds the
        // cap.
        delta_move_x = speed_move_x * dt_cur_move_x * k_speed_delta * side;
        Vector2 currentVelocity = rb.velocity;
        float vx0 = currentVelocity.x;
        float vx1 = vx0 + delta_move_x;

        // When the result is over 6 in either direction, speed is set to 6 toward the input side.
        // Example: vx -20 while moving right becomes +6 if the sum is still beyond 6.
        if (Mathf.Abs(vx1) > max_add_speed_move) 
            vx1 = max_add_speed_move * side;

        currentVelocity.x = vx1;
        rb.velocity = currentVelocity;

        {
            // Rolling right means negative (clockwise) spin. A spin of the opposite sign,
            // including zero, is replaced outright; a spin of the same sign is only raised up to
            // 100.
            float rotating_speed = 100 * (toRight ? -1 : 1);
            int a = rb.angularVelocity > 0 ? 1 : 0;
            int b = rotating_speed > 0 ? 1 : 0;
            if (a != b)
            {
                rb.angularVelocity = rotating_speed;
            }
            else
            if (Mathf.Abs(rb.angularVelocity) < Mathf.Abs(rotating_speed))
            {
                rb.angularVelocity = rotating_speed;
            }
        }
    }
    /// <summary>
    /// Resets the ramp so the next Move starts with no push.
    /// </summary>
    public void DontMove()
    {
        delta_move_x = 0f;
        dt_cur_move_x = 0f;
    }

    /// <summary>
    /// Resting contacts also count toward the collision counter, which keeps the splash timer
    /// frozen.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        cntCollisionsCurrentFrame++;
        if (collision.relativeVelocity.magnitude > 0)
            runPSBlotSlide(true, collision.relativeVelocity);
        else
            runPSBlotSlide(false, Vector2.zero);


        // When the ball is nearly still, pressing against a surface can start a squash pulse,
        // subject to the same threshold of 3.
        if (rb.velocity.magnitude < 0.5f)
        {
            HitForDiform(collision.relativeVelocity.magnitude);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        runPSBlotSlide(false, Vector2.zero);
    }

    /// <summary>
    /// speed_move_x sets how fast the push grows per second of hold; max_add_speed_move caps
    /// horizontal speed while moving.
    /// </summary>
    const float speed_move_x = 10.200001f;
    const float max_add_speed_move = 6f;
    float delta_move_x;
    float dt_cur_move_x = 0f;
    const float dt_of_curve_speed = 1;
}
