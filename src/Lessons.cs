/*
 * Pages through tutorial images and their captions with previous, next and close buttons. Opening
 * a lesson sends LESSON_BEGIN to the GameDirector, and closing it sends LESSON_END, which pauses
 * and restores bubble steering.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lessons : MonoBehaviour {
	public Image[] lessonsImages;
	public string[] lessonsStrings;
	public Text lessonsText;
	public Button btn_prev,btn_next,btn_close;

	int index_current_lesson = 0;

	/// <summary>
	/// The count comes from the images, so lessonsStrings needs at least as many entries.
	/// </summary>
	int numLesson {
		get {
			return lessonsImages.Length;
		} 
	}

	// Use this for initialization
	void Start () {
		SetLesson (index_current_lesson);
		btn_prev.onClick.AddListener (PrevLesson);
		btn_next.onClick.AddListener (NextLesson);
		btn_close.onClick.AddListener (Close);	
		GameDirector gamedirector = FindObjectOfType<GameDirector> ();
		if (gamedirector) {
			gamedirector.AddGameSessionEvent (GameSessionEvent.LESSON_BEGIN);
		}
	}
	
	public void NextLesson(){		
		int ind = index_current_lesson + 1;
		if (ind >= numLesson) {
			return;
		}
		SetLesson (ind);
	}

	public void PrevLesson(){
		int ind = index_current_lesson - 1;
		if (ind < 0) {
			return;
		}
		SetLesson (ind);
	}

	void SetLesson(int index){
		index_current_lesson = index;
		for (int ind = 0; ind < lessonsImages.Length; ind++) {
			if (ind == index) {
				lessonsImages[ind].gameObject.SetActive (true);
				lessonsText.text = lessonsStrings [ind];
			} else {
				lessonsImages[ind].gameObject.SetActive (false);
			}
		}
		// The previous button is hidden on the first page and the next button on the last one.
		btn_prev.gameObject.SetActive (!(index == 0));
		btn_next.gameObject.SetActive (!(index == (numLesson-1)));

	}

	public void Close(){
		// Destroy takes effect at the end of the frame, so the event below is still sent.
		Destroy (this.gameObject);	
		GameDirector gamedirector = FindObjectOfType<GameDirector> ();
		if (gamedirector) {
			gamedirector.AddGameSessionEvent (GameSessionEvent.LESSON_END);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
} 
