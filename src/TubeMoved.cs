/*
 * Moves the child "tube" back and forth between the positions of the markers p_1 and p_2, which
 * Start records and then destroys. Speed is set so one pass takes time seconds before the curve
 * scales it.
 */
using UnityEngine;

public class TubeMoved : MonoBehaviour {

    public AnimationCurve curve_move;
    public float time = 2f;
    public bool first_p1 = true;
	// Use this for initialization
	void Start () {

        tube = transform.Find("tube").gameObject;
        pos_1 = transform.Find("p_1").position;
        pos_2 = transform.Find("p_2").position;

        Destroy(this.transform.Find("p_1").gameObject);
        Destroy(this.transform.Find("p_2").gameObject);

        cur_target_point_p1 = first_p1;
        speed = (pos_1 - pos_2).magnitude / time;
	}

    void LateUpdate()
    {
        Vector2 tube_pos = tube.transform.position;
        Vector2 target_pos = cur_target_point_p1 ? pos_1 : pos_2;

        Vector2 dif = target_pos - tube_pos;

        float m = dif.magnitude;

        // The curve is sampled with the fraction of the path still remaining: 1 at the far end and
        // 0 on arrival. This shapes the speed along each pass.
        float k = curve_move.Evaluate(Mathf.Clamp01(m / (pos_1 - pos_2).magnitude));

        float dd = speed * Time.deltaTime * k;

        // check we near a target
        if (dd > m)
        {
            dd = m;
            cur_target_point_p1 = !cur_target_point_p1;
        }

        tube.transform.position = tube_pos + dif.normalized * dd;
    }

    GameObject tube;

    float speed = 1f;


    Vector2 pos_1;
    Vector2 pos_2;

    bool cur_target_point_p1;
}
