/*
 * Level selection screen. Start opens the chapter of the current level and wires the back,
 * previous/next and chapter tab buttons. The arrows and tabs go through SetAndShowChapter, which
 * ignores out-of-range indices, recolours the tabs and arrows, and rebuilds the grid of level
 * buttons under canvas_cont_levels. The grid has four columns with one button per level, using the
 * locked or unlocked prefab according to IsLevelOpened. Clicking an unlocked button stores its
 * level ID and requests a game start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TALNOVIO;

public class UILevelMenu : MonoBehaviour {

    public GameObject instance_button_unlock;
    public GameObject instance_button_lock;

    /// <summary>
    /// Holds the chapter shown now; it is set only by SetAndShowChapter after its range check.
    /// </summary>
    int index_current_chapter;

	// Use this for initialization
	void Start ()  
    {
        index_current_chapter = MainDirector.Instance().LevelCont().GetIndexOfChapterOfCurrentLevel();
        SetAndShowChapter(index_current_chapter);

        button_back.onClick.AddListener(() => {
            MainDirector.Instance().AddGameEvent(GameEvent.REQ_BACK);
        });

        btn_nextChapter.onClick.AddListener(NextChapter);
       
        btn_prevChapter.onClick.AddListener(PrevChapter);

        for (int i = 0; i < arr_bnt_chapters.Length; i++)
        {
            // Copied on each iteration so each tab's lambda captures its own index instead of the
            // shared loop variable.
            int index_chapter = i;
            arr_bnt_chapters[i].onClick.AddListener(() => { SetAndShowChapter(index_chapter); });
        }
	}

    void PrevChapter()
    {
        SetAndShowChapter(index_current_chapter - 1);
    }

    void NextChapter()
    {
        SetAndShowChapter(index_current_chapter + 1);
    }

    void UpdateButtonsAfterSetChapter()
    {
        //main

        if (index_current_chapter == MainDirector.Instance().LevelCont().numChapters-1)
        {
            // Next is hidden on the last chapter and Prev on the first, so the arrows never offer
            // an out-of-range chapter.
            btn_nextChapter.gameObject.SetActive(false);
        }
        else
        {
            btn_nextChapter.gameObject.SetActive(true);
        }

        if (index_current_chapter == 0)
        {
            btn_prevChapter.gameObject.SetActive(false);
        }
        else
        {
            btn_prevChapter.gameObject.SetActive(true);
        }

        //top


        for (int i = 0; i < arr_bnt_chapters.Length; i++)
        {
            Button btn = arr_bnt_chapters[i];
                
            Text text = btn.GetComponentInChildren<Text>();
            Image image = btn.GetComponent<Image>();
                
            if (i == index_current_chapter)
            {
                // color_chapters is indexed by chapter, so it needs at least numChapters entries.
                image.color = color_chapters[index_current_chapter];
                text.color = Color.white;
            }
            else
            {
                image.color = color_chapter_unselected;
                text.color = Color.black;
            }
        }
    }

    void SetAndShowChapter(int index_chapter)
    {
        LevelContainer levCont = MainDirector.Instance().LevelCont();

        // For example, with 3 chapters, Prev from chapter 0 asks for -1, which is ignored and
        // leaves the screen unchanged.
        if (index_chapter >= levCont.numChapters || index_chapter < 0)
            return;

        index_current_chapter = index_chapter;

        UpdateButtonsAfterSetChapter();

        CreateMeshOfLevelButtons(index_chapter);
    }

    void CleanCanvasContLevels()
    {
        Transform tr = canvas_cont_levels.transform;
        int num = tr.childCount;
        for (int i = 0; i < num ; i++ )
        {
            // Destroy is deferred to the end of the frame, so childCount and the child indices
            // stay stable during this loop.
            Destroy(tr.GetChild(i).gameObject);
        }
    }

    void CreateMeshOfLevelButtons(int index_chapter)
    {
        CleanCanvasContLevels();

        int numLevels = levelContainer.NumLevels(index_chapter);

        int maxLevelInLine = 4;

        // For example, 10 levels give ceil(10 / 4) = 3 lines, with the last line holding two
        // buttons.
        int lines = (int)Mathf.Ceil( (float)numLevels/maxLevelInLine);

        RectTransform tr = canvas_cont_levels.GetComponent<RectTransform>();

        Vector2 vmin = tr.rect.min;
        Vector2 vmax = tr.rect.max;

        float width = vmax.x - vmin.x;
        float height = vmax.y - vmin.y;

        // Centre of the top-left cell: half a column right of the left edge and half a row below
        // the top. Every button is offset from it by whole cell sizes.
        Vector2 first_point = new Vector2(vmin.x, vmax.y) + new Vector2((1f / maxLevelInLine) * width / 2f, -(1f / lines) * height / 2f);

        // generate level_buttons
        bool flagBreak = false;
        int cur_level = 0;
        for (int line = 0; line < lines; line++)
        {
            // Rows step down by height / lines, and columns step right by width / 4. For example,
            // width 400 puts column 2 at 200 plus the 50 offset, so 250 from the left edge.
            float y = (-(float)line / lines) * height;
            for (int c = 0; c < maxLevelInLine; c++)
            {
                
                // flagBreak ends both loops once every level has a button, which leaves the last
                // line partly filled.
                if (cur_level >= numLevels)
                {
                    flagBreak = true;
                    break;
                }
                
                float x = ((float)c / maxLevelInLine) * width;

                string id_level = MainDirector.Instance().LevelCont().GetLevelID(index_chapter, cur_level); 
                bool isLevelOpen = MainDirector.Instance().LevelCont().IsLevelOpened(id_level);

                GameObject level_bg = Instantiate( isLevelOpen?instance_button_unlock:instance_button_lock);
                level_bg.transform.SetParent(tr);
                level_bg.transform.localPosition = new Vector2(x, y) + first_point;
                level_bg.transform.localScale = instance_button_unlock.transform.localScale;

                // change content in button
                if (isLevelOpen)
                {
                    RectTransform t = level_bg.GetComponent<RectTransform>();

                    Text text_num_level = t.Find("text_num_level").GetComponent<Text>();
                    text_num_level.color = color_chapters[index_current_chapter];
                }
                else
                {
                    RectTransform t = level_bg.GetComponent<RectTransform>();

                    Image image = t.Find("btn_bg_unlock").GetComponent<Image>();
                    image.color = color_chapters[index_current_chapter];
                }


                // The outline takes the number text's current colour at alpha 0.1, so it follows
                // whatever colour the text has after the branch above.
                Color c1 = level_bg.transform.Find("text_num_level").GetComponent<Text>().color;
                c1.a = 0.1f;
                level_bg.transform.Find("text_num_level").GetComponent<Outline>().effectColor = c1;

                Animation anim = level_bg.GetComponent<Animation>();
                anim.Play("anim_btn_level_start");
                // The loop animation is queued to start after the intro animation finishes.
                anim.PlayQueued("anim_btn_level_loop");

                level_bg.transform.Find("text_num_level").GetComponent<Text>().text = "" + (cur_level+1);

                NCButton cb = level_bg.GetComponent<NCButton>();
                cb.delaytime = 0.3f;

                cb.callback_first = () => {
                    anim.Play("anim_btn_level_click");
                };

                cb.callback_second = () => {

                    // Locked buttons still play the click animation but start nothing.
                    if (!isLevelOpen)
                    {
                        return;
                    }

                    // The level ID is set before the start request is raised.
                    MainDirector.Instance().LevelCont().id_currentLevel = id_level;

                    MainDirector.Instance().AddGameEvent(GameEvent.REQ_START_GAME);
                };

                ++cur_level;
            }
            
            if (flagBreak)
                break;
        }     
    }

    void StartLevel()
    {
        Debug.Log("FFFFFFF");
    }

    public LevelContainer levelContainer;

    public Canvas canvas_cont_levels;

    public Button button_back;

    public Pancake prefab_pc;

    public Button[] arr_bnt_chapters;

    public Button btn_nextChapter;
    public Button btn_prevChapter;

    // ЦВЕТА У ЧАПТЕРОВ
    public Color[] color_chapters;
    public Color color_chapter_unselected;

    // Update is called once per frame
    void Update () {
	
	}
}
