using UnityEngine;

public class Spash : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        this.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnBecameInvisible()
    {
    }

    void OnBecameVisible()
    {
    }
}
