/*
 * Level exit. It accepts the ball only after Open and only once: the first Bubl entering then
 * closes it, plays a sound, runs the ball's finish, and reports the event to GameDirector.
 */
using TALNOVIO;
using UnityEngine;

public class EndLevelPoint : MonoBehaviour
{
    bool finish = false;
    bool open = false;
    bool started = false;

    /// <summary>
    /// Open can run before Unity calls Start, so the flag stops the begin animation from replaying
    /// when Start is called later.
    /// </summary>
    void Start()
    {
        if (started)
        {
            return;
        }
        started = true;
        GetComponent<Animation>().Play("end_point_begin");
    }

    public void Open()
    {
        if (!started)
        {
            Start();
        }

        GetComponent<Animation>().Play("end_point_open");
        // The life animation is queued to play after the opening one finishes.
        GetComponent<Animation>().PlayQueued("anim_end_point_life");
        open = true;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (!open || finish)
            return;
        if (collider.gameObject.tag == "Bubl")
        {
            finish = true;
            GetComponent<Animation>().Play("anim_end_point_close");
            MainDirector.Instance().Sounds().PLay("end_point");
            collider.gameObject.GetComponent<Bubl>().OnReachEnd();
            GameDirector.instance.AddGameSessionEvent(GameSessionEvent.BUBL_GET_END_POINT);
        }
    }
}
