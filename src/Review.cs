/*
 * Shows a review prompt once the game has been launched enough times. IsAvailable checks the
 * launch count against the threshold and two saved flags. Start closes the prompt when it is
 * unavailable and wires its buttons. Four or five stars open the store page, and every star rating
 * or "no" hides the prompt forever. "Later" hides it only until the launch count changes. Each
 * choice saves the game data before destroying the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Review : MonoBehaviour {

    public const int NUM_RUNNING_BEFORE_SHOWING = 3;

    public static bool IsAvailable()
    {
        // For example, the prompt first shows on launch 3, unless "later" was pressed during that
        // same launch.
        return MainDirector.Instance().GameData().num_running_of_game >= NUM_RUNNING_BEFORE_SHOWING
            && !MainDirector.Instance().GameData().review_hidden_forever
            && !(MainDirector.Instance().GameData().review_hidden_for_running_number == MainDirector.Instance().GameData().num_running_of_game);
    }

	// Use this for initialization
	void Start () {

        if (!IsAvailable())
        {
            Close();
        }

        btn_star_1.onClick.AddListener(()=>{
            HideForeverAndClose();
        });
        btn_star_2.onClick.AddListener(() => {
            HideForeverAndClose();
        });
        btn_star_3.onClick.AddListener(() => {
            HideForeverAndClose();
        });
        btn_star_4.onClick.AddListener(() => {
            OpenMarket();
            HideForeverAndClose();
        });
        btn_star_5.onClick.AddListener(() => {
            OpenMarket();
            HideForeverAndClose();
        });

        btn_later.onClick.AddListener(() => {
            HideForSessionAndClose();
        });

        btn_no.onClick.AddListener(() => {
            HideForeverAndClose();
        });
	}

    void OpenMarket()
    {
        Application.OpenURL("market://details?id=com.evvoria.splashup");
    }

    void HideForeverAndClose()
    {
        MainDirector.Instance().GameData().review_hidden_forever = true;
        MainDirector.Instance().GameData().Save();

        Close();
    }

    void HideForSessionAndClose()
    {
        // Stores the current launch number; because IsAvailable compares for equality, the prompt
        // comes back on the next launch.
        MainDirector.Instance().GameData().review_hidden_for_running_number = MainDirector.Instance().GameData().num_running_of_game;
        MainDirector.Instance().GameData().Save();

        Close();
    }

    void Close()
    {
        Destroy(this.gameObject);
    }

    public Text main_text;

    public Button btn_no;
    public Button btn_later;
    public Button btn_star_1;
    public Button btn_star_2;
    public Button btn_star_3;
    public Button btn_star_4;
    public Button btn_star_5;
}
