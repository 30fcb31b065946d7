/*
 * Spawns the player's bubble and steers every live bubble each physics step from touch or mouse
 * input. Start places one bubble at a scene marker and gives it a random splash colour.
 * FixedUpdate then rebuilds the bubble list from the "Bubl" tag and applies the current input to
 * the bubbles. GameDirector can pause steering briefly through NoMovingTimely, which is restored
 * by a delayed Invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulbDirector : MonoBehaviour {

	public GameObject prefab_bulb;

	List<GameObject> bulbs;

	bool enableMoving = true;

	// Use this for initialization
	void Start () {
		bulbs = new List<GameObject> ();
		// The marker is destroyed once its position is read; without a marker the director's own
		// position is used.
		GameObject start_position = GameObject.FindWithTag("StartPosition");
		Vector2 vec;
		if (start_position) {
			vec = start_position.transform.position;
			Destroy (start_position);
		} else {
			vec = transform.position;
		}

		for (int i = 0; i < 1; i++) {
			CreateBulb (vec, FindObjectOfType<ColorContainer> ().GetRandColorSplash());
		}
	}

	// Update is called once per frame
	void Update () {		
	}

	void FixedUpdate(){
		// The list is refreshed before steering, so bubbles created or destroyed since the last
		// step are picked up.
		UpdateListBubl ();
		UpdateMoveBulb ();
	}

	Vector2 GetPositionTouch(){
		Vector2 pos;
		Touch[] touches = Input.touches;
		if (touches.Length == 0) {
			if ( Input.GetMouseButton(0) ) {

				pos = Input.mousePosition;
			} else {
				// Only reached with no touch and no mouse button held; UpdateMoveBulb ignores the
				// position then, because IsTouch is false.
				pos = NCUtils.V2_INFINITY;
			}
		} else {
			Touch i = touches [0];
			pos = i.position;
		}

		return pos;
	}

	bool IsTouch(){
		return Input.GetMouseButton (0)||Input.touches.Length > 0;
	}

	void UpdateMoveBulb(){

		if (!enableMoving)
			return;
		
		Vector2 pos_touch = GetPositionTouch ();
		bool isTouch = IsTouch ();

		foreach (var bulb_i in bulbs) {
			Bubl bulb = bulb_i.GetComponent<Bubl> ();
			if (bulb.stateBubl == StateBubl.LIVE) {
				if (isTouch) {
					// A press on the right half of the screen passes true; for example, with a
					// width of 1080, x = 700 is past 540.
					bulb.Move (pos_touch.x > Screen.width / 2f);
				} else {
					bulb.DontMove ();
				}
			}
		}
	}

	void CreateBulb(Vector2 pos, Color color){		
		GameObject go_bulb = GameObject.Instantiate (this.prefab_bulb);
		go_bulb.GetComponent<Bubl> ().SetColor (color);
		go_bulb.GetComponent<Bubl> ().SetState (StateBubl.LIVE);
		go_bulb.transform.position = new Vector2 (pos.x, pos.y);
	}

	void UpdateListBubl(){		
		bulbs.Clear ();
		bulbs.AddRange( GameObject.FindGameObjectsWithTag("Bubl") );
	}

	void PopBulb(GameObject bulb){
		if (bulbs.FindIndex (
			    (GameObject cur_bulb) => {
				    return cur_bulb == bulb;
			    }
		    ) == -1)
			return;
		bulbs.Remove (bulb);
	}

	IEnumerator AddNewBulbs() {
		while (true) {
			yield return new WaitForSeconds (1);
		}
	}

	public void NoMovingTimely(){
		enableMoving = false;
		// Cancelling first restarts the 0.9 s window, so repeated calls extend the pause instead
		// of ending it early.
		CancelInvoke ("_EnableMoving");
		Invoke ("_EnableMoving", 0.9f);
		Debug.Log ("NoMovingTimely");
	}

	void _EnableMoving(){
		enableMoving = true;
		Debug.Log ("_EnableMoving");
	}

	void AttemptMoveBulbs(){
	}
} 
