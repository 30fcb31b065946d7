/*
 * The start menu: play, the level menu, sharing the reached level and the no-ads purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStartMenu : MonoBehaviour {

	public Button btn_play;
	public Button btn_levels;
	public Button btn_share;
	public Button btn_no_ads;

	void Start () {
		btn_play.onClick.AddListener (() => {
			MainDirector.Instance ().AddGameEvent (GameEvent.REQ_START_GAME);
		});
		btn_levels.onClick.AddListener (() => {
			MainDirector.Instance ().AddGameEvent (GameEvent.REQ_OPEN_MENU_LEVEL);
		});
		btn_share.onClick.AddListener (() => {
			MainDirector.Instance ().AddGameEvent (GameEvent.REQ_SHARING_LEVEL);
		});
		btn_no_ads.onClick.AddListener (() => {
			MainDirector.Instance ().SDKIAP ().purchase ("no_ads");
		});
	}
}
