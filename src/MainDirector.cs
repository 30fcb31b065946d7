/*
 * Persistent singleton that owns scene switching and the shared services. Init runs once: it
 * counts app launches, sets the target frame rate, creates the sound and level containers and
 * keeps them across scene loads. It then opens the start menu after 2 s. Game events are mapped to
 * scenes, and after each event the leaderboard is updated. Escape acts as back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TALNOVIO;

public class MainDirector : Singleton<MainDirector> {

	public SoundsDirector prefab_sounds_director;
	public LevelContainer prefab_levels_container;
	public GameObject prefab_debud_display;

	SoundsDirector  sounds_director;
	LevelContainer 	levels_container;
	GameObject 		debud_display;

	WindowID currentWindow;

	public WindowID CurrentWindow() {
		return currentWindow;
	}

	public SoundsDirector Sounds(){
		return sounds_director;
	}

	public LevelContainer LevelCont(){
		return levels_container;
	}

	public AllSDK SDKs(){
		AllSDK sdk = GetComponent<AllSDK> ();
		// The SDK component is added on first access and reused afterwards.
		return sdk != null ? sdk : this.gameObject.AddComponent<AllSDK>();
	}

	public Sdkbox.IAP SDKIAP(){
		return FindObjectOfType<Sdkbox.IAP> ();
	}

	public GD GameData(){
		return GD.Instance();
	}

	public GDEnc GameDataEnc(){		
		return GDEnc.Instance();
	}

	// Use this for initialization
	public void Start () {
		Init ();
	}

	bool isInitialized = false;

	void Init() {		
		if (isInitialized) {
			return;
		}

		MainDirector.Instance ().GameData ().num_running_of_game++;
		MainDirector.Instance ().GameData ().Save ();

		Application.targetFrameRate = 50;

		sounds_director = GameObject.Instantiate (prefab_sounds_director);
		levels_container = GameObject.Instantiate (prefab_levels_container);

		DontDestroyOnLoad (sounds_director);
		DontDestroyOnLoad (levels_container);

		Invoke ("_beforeLoadGame", 2);

		UpdateGPGData ();
		isInitialized = true;
	}

	public void PurshcaseRemovingOfAds(Sdkbox.Product product){		
		if (product.name == "no_ads") {
			AllSDK.AdsOn = false;
			MainDirector.Instance().SDKs().AdsAllHide();
		}
	}

	void _beforeLoadGame(){		
		SetWindow (WindowID.UI_MENU_START);
	}

	void SetWindow (WindowID winID){	
		// Any pause is cleared before a new scene is loaded.
		Time.timeScale = 1;

		if (winID == WindowID.UI_MENU_START) {
			SceneManager.LoadScene ("ui_start");
		} else if (winID == WindowID.GAME) {			
			// Level scenes are named by their level id.
			string levelName = levels_container.GetNameSceneOfCurrentLevel ();			
			SceneManager.LoadScene (levelName);
		} else if (winID == WindowID.UI_MENU_LEVELS) {
			SceneManager.LoadScene ("ui_levels_menu");
		}
		currentWindow = winID;
	}

	void UpdateGPGData(){		
		int val = LevelCont ().GetOrderNumberLevelCurrent ();
		if (val > 1) {
			// Only levels past the first are submitted, scaled by 10; for example, level 7 submits
			// 70.
			val *= 10;
			SDKs ().u_gpg.LBSubmit (val);
		}
	}

	public void AddGameEvent(GameEvent gameEvent){

		if (GameEvent.REQ_NEXT_LEVEL == gameEvent) {
		} else if (GameEvent.REQ_START_GAME == gameEvent) {
			SetWindow (WindowID.GAME);
		}else if (GameEvent.REQ_OPEN_MENU_LEVEL == gameEvent) {
			SetWindow (WindowID.UI_MENU_LEVELS);
		} else if (GameEvent.LEVEL_FAILED == gameEvent) {
			SetWindow (WindowID.GAME);
		}else if (GameEvent.LEVEL_COMPLETE == gameEvent) {			
			levels_container.SetNextLevel ();
			SetWindow (WindowID.GAME);		
		} else if (GameEvent.REQ_BACK == gameEvent) {
			// Back goes from the game to the level menu, quits from the start menu, and otherwise
			// returns to the start menu.
			if (currentWindow == WindowID.GAME) {
				SetWindow (WindowID.UI_MENU_LEVELS);
			}else if (currentWindow == WindowID.UI_MENU_START) {
				Quit ();
			} else {
				SetWindow (WindowID.UI_MENU_START);
			}
		} else if (GameEvent.REQ_SHARING_LEVEL == gameEvent) {
			string share_text = "OMG!!!! I have reached level " + LevelCont ().GetOrderNumberLevelCurrent () + " in #SplashUp! Can you do the same? \n///syte";
			AllSDK.ShareText (share_text);
		}      

		UpdateGPGData ();
	}

	public void Quit(){
		Application.Quit ();
	}

	public void Update(){	
		if (Input.GetKeyDown (KeyCode.Escape)){
			AddGameEvent (GameEvent.REQ_BACK);
		}	
	}
}
