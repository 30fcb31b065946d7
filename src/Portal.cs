/*
 * Teleports a Bubl between two linked portals. Entering one portal spawns a pancake ripple and
 * hands the Bubl to the attached portal. If that portal is armed, it disarms itself, logs a
 * session event, launches the Bubl along its own facing and plays a sound. A portal re-arms when a
 * Bubl leaves its trigger.
 */
using UnityEngine;
using TALNOVIO;

public class Portal : MonoBehaviour 
{
    public Portal attached_portal;
    public Pancake prefab_pc;

    public float force = 8f;
    
    float angle_btn_portals;

    private bool activePortal=true;

    // Use this for initialization
    void Start () 
    {
        float angle_current = transform.rotation.eulerAngles.z;
        float angle_second = attached_portal.transform.rotation.eulerAngles.z;
        angle_btn_portals = angle_current - angle_second;
    }

    void Update() 
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (!activePortal)
        {
            return;
        }

        Bubl bubl = collision.GetComponent<Bubl>();

        if (bubl == null)
        {
            return;
        }

        Pancake _pancake = Instantiate(prefab_pc);
        _pancake.Init(0.5f, 0.1f, 0.8f, Color.white, bubl.transform.position, true, true);
        _pancake.Run();


		attached_portal.Port (bubl);

    }

    void OnTriggerExit2D(Collider2D collision)
    {
        Bubl bubl = collision.GetComponent<Bubl>();

        if (bubl == null)
        {
            return;
        }

        activePortal = true;
    }

    void Port(Bubl bubl)
    {
        // Disarming matters because the Bubl is then placed inside this portal's trigger;
        // OnTriggerEnter2D sees the flag and does not send it back.
        if (!activePortal)
            return;

        activePortal = false;

        GameDirector.instance.AddGameSessionEvent(GameSessionEvent.BUBL_PUSH_IN_PORTAL);

        // Vector2.left rotated by this portal's z angle; for example, 90 degrees gives (0,-1).
        Vector2 angle_vector = Vector2.left.Rotate(gameObject.transform.rotation.eulerAngles.z);
       
        bubl.Jump(angle_vector, force);

        bubl.transform.position = this.transform.position;

        MainDirector.Instance().Sounds().PLay("portal");
    }
}
