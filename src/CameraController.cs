/*
 * Makes the camera follow and zoom around the first live bubble each frame. LateUpdate rebuilds
 * the list of live bubbles and returns early when it is empty. Otherwise it picks a target
 * position and a zoom ratio from nearby splashes, then eases both toward those targets. The zoom
 * is a ratio applied to the orthographic size captured in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour {

	private List<GameObject> bubls;
	private float orthographicSizeEthalon;
	private float currentZoomRatio = 1f;
	private float nextZoomRatio = 1f;
	private Vector2 nextCameraPos;
	public float speedMoving = 1;
	private new Camera camera;
	const float MAX_SHIFT_BY_TARGET = 1.5f;
	float shift_by_target;

	Vector2 vecTarget = Vector2.zero;

	// Use this for initialization
	void Start () {		
		currentZoomRatio = 1f;
		nextZoomRatio = currentZoomRatio;
		bubls = new List<GameObject> ();
		camera = GetComponent<Camera> ();
		// Reference size; every later zoom is a multiple of it.
		orthographicSizeEthalon = camera.orthographicSize;
	}

	void LateUpdate () {
		UpdateBublList ();

		if (bubls.Count == 0)
			return;

		calcNextPos ();
		CalcNextZoom ();

		smoothMove ();
		SmoothZoom ();
	}

	GameObject GetTarget(){
		return bubls [0];
	}

	void UpdateVectorOfTarget(){
		Vector2 vecCurTarget = GetTarget ().GetComponent<Rigidbody2D> ().velocity.normalized;
		// Blends the smoothed heading toward the current velocity direction at a rate of 2 per
		// second, capped at a full blend.
		float cof = Mathf.Clamp01(2 * Time.deltaTime);
		Vector2 diffTarget = (vecCurTarget - vecTarget) * cof;
		shift_by_target = (1 - diffTarget.magnitude / 2) * MAX_SHIFT_BY_TARGET;
		shift_by_target *= Mathf.Clamp01(GetTarget ().GetComponent<Rigidbody2D> ().velocity.magnitude / 15);
		vecTarget += diffTarget;
		vecTarget.Normalize ();
	}

	Vector2 GetPosTarget(){
		Vector2 posTarget = GetTarget ().transform.position;
		return posTarget;
	}

	void CalcNextZoom(){
		var splashDir =	FindObjectOfType<SplashDirector> ();
		var splashes = splashDir.GetSplashes();

		if (bubls.Count == 0 || splashes.Count == 0)
			return;

		Vector3 posBulb = GetTarget ().transform.position;
		Transform leftSplash = null;
		Transform rightSplash = null;

		foreach (var splash_i in splashes) {
			Transform splash = splash_i.transform.parent;
			// Only splashes within 5 units horizontally and 1.5 vertically of the bubble count;
			// the parent transform gives the splash position.
			if (Mathf.Abs (splash.position.x - posBulb.x) > 5 ||
			    Mathf.Abs (splash.position.y - posBulb.y) > MAX_SHIFT_BY_TARGET)
				continue;
			

			// The first splash in range seeds both extremes.
			if (leftSplash == null || rightSplash == null) {
				leftSplash = splash;
				rightSplash = splash;
				continue;
			}

			if (leftSplash.position.x > splash.position.x)
				leftSplash = splash;

			if (rightSplash.position.x < splash.position.x)
				rightSplash = splash;
		}

		if (leftSplash == null || rightSplash == null)
			return;

		float kof = Mathf.Max (Mathf.Abs(posBulb.x - leftSplash.position.x), 
			Mathf.Abs(posBulb.x - rightSplash.position.x));

		float min_kof = 0.66f;
		float max_kof = 0.9f;
		// The wider side sets the zoom: kof = 2.5 gives 0.5, so the ratio is 0.66 + 0.24 × 0.5 =
		// 0.78; 5 or more gives 0.9.
		float cur_max_kof = Mathf.Clamp01 ( kof / 5f);
		nextZoomRatio = min_kof + (max_kof - min_kof) * cur_max_kof;
	}

	void SmoothZoom(){
		if (Mathf.Abs(currentZoomRatio - nextZoomRatio) < Mathf.Epsilon)
			return;

		float full_change = nextZoomRatio - currentZoomRatio;
		// Closes the same fraction of the remaining gap each frame; for example, 1 → 0.66 at dt
		// 0.02 moves by −0.0068. The clamp stops overshoot when dt exceeds 1.
		float deltaZoom = full_change * Time.deltaTime;
		if (Mathf.Abs(deltaZoom) > Mathf.Abs(full_change)) {
			deltaZoom = full_change;
		}

		currentZoomRatio += deltaZoom;
		camera.orthographicSize = orthographicSizeEthalon * currentZoomRatio;				
	}

	void calcNextPos(){
		nextCameraPos = GetPosTarget ();
	}

	void smoothMove(){
		Vector2 posCamera = transform.position;
		Vector2 diff = nextCameraPos - posCamera;
		// Covers 4 × dt of the remaining distance per frame, about 8% at 50 fps; the clamp stops
		// overshoot on long frames.
		float kof = diff.magnitude * Time.deltaTime * 4;
		if (kof > diff.magnitude) {
			kof = diff.magnitude;
		}

		diff = diff.normalized * kof;

		setPosition (posCamera + diff);
	}

	void setPosition(Vector2 pos){
		Vector3 v3 = pos;
		// Keeps the camera's depth, because only x and y follow the target.
		v3.z = transform.position.z;
		transform.position = v3;
	}

	void UpdateBublList(){
		GameObject[] go_bubls = GameObject.FindGameObjectsWithTag ("Bubl");
		bubls.Clear ();
		foreach (var bubl_i in go_bubls) {
			if (bubl_i.GetComponent<Bubl> ().stateBubl == StateBubl.LIVE) {
				bubls.Add (bubl_i);
			}
		}			
	}
} 
