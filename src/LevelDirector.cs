/*
 * Builds the scrolling level list and keeps a box following the main camera. Start stacks three
 * copies of the prefab sequence downward from y = 0. UpdateActivedLevelItems activates only the
 * items within 15 units of the camera's y.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelDirector : MonoBehaviour {

	public GameObject box;
	public GameObject[] prefab_levelItems;
	List<GameObject> levelItems = new List<GameObject> ();

	// Use this for initialization
	void Start () {
		createLevels ();
	}

	void createLevels(){
		int num_of_window = 3;
		float cur_y = 0;
		float prev_item_height_1_2 = 0;
		while (num_of_window-- > 0) {
			foreach (var item_i in prefab_levelItems) {
				GameObject go = GameObject.Instantiate (item_i);

				RectTransform rect = go.GetComponent<RectTransform>(); 
				float item_height_1_2 = rect.rect.height / 2;
				// Each centre sits half its height plus half the previous height below the last
				// one. For heights 4 and 6, the centres are at −2 and −7.
				cur_y -= (item_height_1_2 + prev_item_height_1_2);
				prev_item_height_1_2 = item_height_1_2; 

				Vector2 pos = go.transform.position;
				pos.y = cur_y;
				pos.x = 0;
				go.transform.position = pos;
				levelItems.Add (go);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		UpdateBox ();
	}

	void UpdateBox(){			
		box.transform.position = Camera.main.transform.position;
	}

	IEnumerator UpdateActivedLevelItems(){
		Camera cam = Camera.main;
		float dist = 15;
		float low_camera = cam.transform.position.y - dist;
		float top_camera = cam.transform.position.y + dist;

		foreach (var item_i in levelItems) {
			RectTransform rect = item_i.GetComponent<RectTransform>(); 
			float top_bound_item = rect.transform.position.y + rect.rect.height / 2;
			float low_bound_item = rect.transform.position.y - rect.rect.height / 2;
			// An item is hidden only when it lies entirely above or entirely below the ±15 band.
			bool out_of_view = (top_bound_item < low_camera || low_bound_item > top_camera);
			if (out_of_view) {
				item_i.SetActive (false);
			} else {
				item_i.SetActive (true);
			}
		}

		yield return new WaitForSeconds(1);
	}

	void UpdateEnabled(){
	}
}
