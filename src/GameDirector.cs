/*
 * Runs one level scene. It fades in the level title, tracks star progress, shows a danger overlay
 * and handles pause and resume. Other objects report session events to AddGameSessionEvent. These
 * events toggle bubble steering and music, update the points display, or schedule _EndGame.
 * _EndGame may show an interstitial ad, reports the result to MainDirector, and unlocks
 * achievements. The static instance is set in Awake, so it is available before any Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameDirector : MonoBehaviour {

	public Canvas	   prefab_ui_load_level;
	public AnimationCurve curve_dt_start_screen;
	public Text 	   txt_points;
	public GameObject  icon_points;
	public Image	   frame_dangerous;
	public Button 	   btn_pause, btn_resume;
	public Image	   black_screen;

	bool level_failed = false;
	DangerousObject[] dangerous_objects;
	GameObject go_window_load_level;


	public ColorContainer ColorCont(){
		return GetComponent<ColorContainer> ();
	}

	void Awake(){		
		instance = this;
	}

	void Start () {
		RunLevel ();
		GetComponent<Camera> ().backgroundColor = GetComponent<ColorContainer> ().bg;
		_onUpdateNumOfFinishedSimplePoint ();
		dangerous_objects = FindObjectsOfType<DangerousObject> ();
		btn_pause.onClick.AddListener (PauseGame);
		btn_resume.onClick.AddListener (ResumeGame);
		// Called last so the level starts unpaused, with the resume button hidden and the dim
		// overlay cleared.
		ResumeGame ();
	}

	void PauseGame(){
		// A time scale of 0 stops physics and Time.deltaTime, which also freezes the title fade.
		Time.timeScale = 0;
		btn_pause.gameObject.SetActive (false);
		btn_resume.gameObject.SetActive (true);
		Color c = black_screen.color;
		c.a = 0.3f;
		black_screen.color = c;
	}

	void ResumeGame(){
		Time.timeScale = 1;
		btn_pause.gameObject.SetActive (true);
		btn_resume.gameObject.SetActive (false);
		Color c = black_screen.color;
		c.a = 0.0f;
		black_screen.color = c;
	}

	void RunLevel(){		
		go_window_load_level = Instantiate (prefab_ui_load_level.gameObject);

		go_window_load_level.GetComponent<RectTransform>().GetComponentInChildren<Image>().color = ColorCont().bg;
		Text txt_cur_level = go_window_load_level.transform.Find ("text_level").GetComponent<Text>();
		// Shows the level's 1-based position inside its chapter, for example "#3".
		txt_cur_level.text = "#" + MainDirector.Instance().LevelCont().GetNumberLevel(MainDirector.Instance().LevelCont().id_currentLevel);
		StartCoroutine (this.FadeLoadSceen ());
	}

	IEnumerator FadeLoadSceen(){
		float dt = 1.5f;
		for (float cur_dt = 0; cur_dt < dt; cur_dt += Time.deltaTime) {
			float kof = cur_dt / dt;
			// The elapsed time, normalised to 0..1 over 1.5 s, is fed through the curve, so the
			// curve decides how the title's alpha changes.
			kof = curve_dt_start_screen.Evaluate (kof);
			go_window_load_level.GetComponent<CanvasGroup> ().alpha = kof;
			yield return null;
		}
		HideBeginLevelScreen ();

		yield return null;
	}

	void HideBeginLevelScreen(){
		if (go_window_load_level) {			
			Destroy (go_window_load_level);
		}
	}

	public void AddGameSessionEvent (GameSessionEvent gameEvent){		
		if (GameSessionEvent.BUBL_DIE == gameEvent) {
			level_failed = true;
			// Both outcomes end the level after 1.5 s; whichever event came last decides
			// level_failed.
			Invoke ("_EndGame", 1.5f);
		} else if (GameSessionEvent.BUBL_GET_END_POINT == gameEvent) {
			level_failed = false;
			Invoke ("_EndGame", 1.5f);
		} else if (GameSessionEvent.BUBL_GET_SIMPLE_POINT == gameEvent) {
			_OnGetSimplePoint ();
		} else if (GameSessionEvent.LESSON_BEGIN == gameEvent) {
			// Disabling the component stops its FixedUpdate, so bubbles are not steered while a
			// lesson is open.
			GetComponent<BulbDirector> ().enabled = false;
			MainDirector.Instance ().Sounds ().SetVolumeMusic (0.5f, 0f);
		} else if (GameSessionEvent.LESSON_END == gameEvent) {
			GetComponent<BulbDirector> ().enabled = true;
			MainDirector.Instance ().Sounds ().SetVolumeMusic (1f, 1f);
		} else if (GameSessionEvent.BUBL_PUSH_IN_PORTAL == gameEvent) {
			GetComponent<BulbDirector> ().NoMovingTimely ();
		}
	}

	void _OnGetSimplePoint(){
		icon_points.GetComponent<Animation> ().Play ("icon_points_add");
		_onUpdateNumOfFinishedSimplePoint ();
	}

	void _onUpdateNumOfFinishedSimplePoint(){
		Star[] stars = FindObjectsOfType<Star> ();
		int num_no_finished_star = 0;
		foreach (var star_i in stars) {
			if (!star_i.IsFinished ()) {
				num_no_finished_star++;
			}
		}

		// Also true when the level has no stars, so the end point opens immediately.
		if (num_no_finished_star == 0) {
			EndLevelPoint f_endLevtelPoint = FindObjectOfType<EndLevelPoint> ();
			if (f_endLevtelPoint) {
				f_endLevtelPoint.Open ();
			}
		}

		if (stars.Length != 0) {
			// For example, with 3 stars and 1 unfinished the label reads " 2 / 3".
			txt_points.text = " " + (stars.Length - num_no_finished_star) + " / " + stars.Length;
			icon_points.SetActive (true);
		} else {
			txt_points.gameObject.SetActive (false);
			icon_points.SetActive (false);

		}
	}

	void _EndGame(){
		// Range(0, 3) returns 0, 1 or 2, so an ad is attempted on one end in three.
		if (Random.Range (0, 3) == 0) {
			var adMob = MainDirector.Instance ().SDKs ().u_admob;
			if (adMob.InterIsReady ()) {
				adMob.InterShow ();
			} else {
				adMob.InterCache ();
			}
		}

		if (level_failed) {
			MainDirector.Instance ().AddGameEvent (GameEvent.LEVEL_FAILED);
		} else {
			MainDirector.Instance ().AddGameEvent (GameEvent.LEVEL_COMPLETE);
		}

		// A completed level has already advanced the current level inside AddGameEvent, so these
		// thresholds use the next level's order number.
		if(MainDirector.Instance().LevelCont().GetOrderNumberLevelCurrent() >= 4)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_LEVEL_4");
		
		if(MainDirector.Instance().LevelCont().GetOrderNumberLevelCurrent() >= 8)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_LEVEL_8");

		if(MainDirector.Instance().LevelCont().GetOrderNumberLevelCurrent() >= 16)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_LEVEL_16");
		
		if(MainDirector.Instance().LevelCont().GetOrderNumberLevelCurrent() >= 20)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_LEVEL_20");
		
		if(MainDirector.Instance().LevelCont().GetIndexOfChapterOfCurrentLevel() >= 1)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_CHAPTER_1");
		
		if(MainDirector.Instance().LevelCont().GetIndexOfChapterOfCurrentLevel() >= 2)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_CHAPTER_2");
		
		if(MainDirector.Instance().LevelCont().GetIndexOfChapterOfCurrentLevel() >= 3)
			MainDirector.Instance().SDKs().u_gpg.AchOpen("ACHIEVEMENT_ID_CHAPTER_3");
	
	}

	// Update is called once per frame
	void Update (){
		_UpdateFrameDangerous ();
	}

	private void _UpdateFrameDangerous(){
		Bubl bubl = FindObjectOfType<Bubl> ();
		if (bubl == null) {
			return;
		}
		// Stays at 10000 when there are no dangerous objects, which gives zero alpha.
		float min_range = 10000;
		foreach (var dng in dangerous_objects) {
			float curr_range = (dng.transform.position - bubl.transform.position).magnitude;
			if (min_range > curr_range) {
				min_range = curr_range;
			}
		}
		// The distance maps linearly from 0.5 to 4.5 units: at 2.5 the factor is 0.5, so alpha is
		// 0.3. At 0.5 or closer alpha is 0.6.
		float danger_kf = (1 - Mathf.Clamp ((min_range - 0.5f) / 4, 0, 1));
		Color c = frame_dangerous.color;
		c.a = danger_kf * 0.6f;
		frame_dangerous.color = c;
	}

	public static GameDirector instance = null;
} 
