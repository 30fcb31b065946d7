using UnityEngine;

public class ObjectRotated : MonoBehaviour {

    // speed rotated object 
    public float speedAngularVelocity = 30f;
    float curAngle;

    // Use this for initialization
    void Start() {

        curAngle = this.transform.rotation.eulerAngles.z;

    }

    // FixedUpdate is called once per physics step
    void FixedUpdate() {

        curAngle += speedAngularVelocity * Time.deltaTime;

        Vector3 euler = this.transform.rotation.eulerAngles;
        euler.z = curAngle;
        this.transform.rotation = Quaternion.Euler(euler);
    }
}
