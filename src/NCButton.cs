/*
 * A press on the object's Button runs callback_first at once and callback_second delaytime
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class NCButton : MonoBehaviour {

	public float delaytime = 0f;
	public System.Action callback_first;
	public System.Action callback_second;

	void Start () {
		GetComponent<Button> ().onClick.AddListener (OnClick);
	}

	void OnClick(){
		if (callback_first != null)
			callback_first ();
		Invoke ("_CallSecond", delaytime);
	}

	void _CallSecond(){
		if (callback_second != null)
			callback_second ();
	}
}
