/*
 * Collectible checkpoint that the first collider tagged "Bubl" finishes. Finishing plays its end
 * animation, a pancake ripple and a sound, and logs a point event for the session.
 */
using UnityEngine;
using TALNOVIO;

public class Star : MonoBehaviour {

    public Pancake prefab_pc;

    bool finish = false;

    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

    public bool IsFinished()
    {
        return finish;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The flag makes the reward fire only once, even when more colliders enter later.
        if (finish)
            return;
        
        if (other.gameObject.tag == "Bubl")
        {
            End();
        }
    }

    void End()
    {
        finish = true;
        GetComponent<Animation>().Play("star_end");

        Pancake _pancake = Instantiate(prefab_pc);
        _pancake.Init(0.7f, 0.1f, 1.3f, Color.white, transform.position, true, true);
        _pancake.Run();

        MainDirector.Instance().Sounds().PLay("check_point");

        GameDirector.instance.AddGameSessionEvent(GameSessionEvent.BUBL_GET_SIMPLE_POINT);
    }
}
