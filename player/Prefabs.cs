// The game's prefabs, made as assets: the ball and its effects, splashes, the load screen, the
// sounds director, the level container with its chapters, and the level menu's pieces.
using UnityEngine;
using UnityEngine.UI;
using TALNOVIO;

public static class Prefabs
{
	/// <summary>
	/// Two chapters of five level names each. Scenes.Make builds a level for any name listed here,
	/// the level menu gets one chapter button per entry, and Make turns each row into a Chapter.
	/// </summary>
	public static readonly string[][] chapters = {
		new[] { "level_1", "level_2", "level_3", "level_4", "level_5" },
		new[] { "level_6", "level_7", "level_8", "level_9", "level_10" },
	};
	/// <summary>
	/// Each name becomes an audio clip of that name, which SoundsDirector.PLay looks up.
	/// </summary>
	public static readonly string[] sounds = { "check_point", "end_point", "bubl_deal", "splash_generator", "portal" };

	public static Bubl bubl;
	public static Pancake pancake;
	public static GameObject splash;
	public static SplashGenerator splashGenerator;
	public static Canvas loadScreen;
	public static SoundsDirector soundsDirector;
	public static LevelContainer levelsContainer;
	public static GameObject levelButtonUnlock, levelButtonLock;
	public static GameObject[] levelItems;

	public static void Make()
	{
		// The flag is raised only while the prefabs are built, and the finally clears it even when
		// a step throws.
		Engine.makingAssets = true;
		try
		{
			// The pancake comes first because MakeBubl stores it in the ball's prefab_pc.
			pancake = MakePancake();
			bubl = MakeBubl();
			splash = Build.Make("splash");
			// SplashDirector.AddSplash finds Spash with GetComponentInChildren and colours its
			// SpriteRenderer, so this sprite child is required.
			Build.Sprite("spash", splash.transform).AddComponent<Spash>();
			splashGenerator = Build.Particles("splash_generator", 12, 5, 120, 1.5f, 1, true).gameObject.AddComponent<SplashGenerator>();
			loadScreen = MakeLoadScreen();
			soundsDirector = MakeSoundsDirector();
			levelsContainer = new GameObject("levels_container").AddComponent<LevelContainer>();
			levelsContainer.chapters = System.Array.ConvertAll(chapters, c => new Chapter { levels = c });
			levelButtonUnlock = MakeLevelButton("level_btn_unlock");
			levelButtonLock = MakeLevelButton("level_btn_lock");
			// Two level items, both 720 wide, one 400 and one 600 high.
			levelItems = new[] { Build.UI("level_item_a", null, 720, 400), Build.UI("level_item_b", null, 720, 600) };
		}
		finally
		{
			Engine.makingAssets = false;
		}
	}

	static Pancake MakePancake()
	{
		Pancake pc = new GameObject("pancake").AddComponent<Pancake>();
		Build.Make("mask", pc.transform).AddComponent<SpriteMask>().sprite = Build.blank;
		Build.Sprite("sprite", pc.transform);
		pc.curve_main = Build.Line(0, 1);
		pc.curve_mask = Build.Line(0, 1);
		pc.curve_fade = Build.Line(1, 0);
		pc.remove_after_end = true;
		return pc;
	}

	static Bubl MakeBubl()
	{
		GameObject go = Build.Make("bubl", null, 0, 0, "Bubl");
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<CircleCollider2D>().radius = 0.25f;
		Bubl b = go.AddComponent<Bubl>();
		// Of the four effects, only the slide one does not play on awake.
		b.prefab_ps_blot_slide = Build.Particles("ps_blot_slide", 4, 0.5f, 180, 0.3f, 0, false);
		b.prefab_ps_blot_boom = Build.Particles("ps_blot_boom", 8, 2, 360, 0.4f, 0, true);
		b.prefab_ps_dead = Build.Particles("ps_dead", 16, 3, 360, 0.6f, 1, true);
		b.prefab_ps_reach_end = Build.Particles("ps_reach_end", 16, 2, 360, 0.6f, 0, true);
		b.prefab_pc = pancake;
		b.curve_speed_of_speed_delta = Build.Line(0.5f, 1);
		b.curve_bounce_diform = Build.Line(0, 1);
		b.curve_hit_diform = Build.Line(0, 1);
		b.curve_fade_trail = Build.Line(0, 1);
		b.maxLinearSpeed = 12;
		b.prefab_bubl_visible = Build.Sprite("bubl_visible");
		b.prefab_bubl_visible.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		b.prefab_bubl_visible.AddComponent<TrailRenderer>().widthMultiplier = 0.4f;
		return b;
	}

	static Canvas MakeLoadScreen()
	{
		GameObject go = Build.UI("ui_load_level", null, 1080, 1920);
		go.AddComponent<CanvasGroup>();
		Build.Image("bg", go.transform, Color.black);
		Build.Label("text_level", go.transform, "");
		return go.AddComponent<Canvas>();
	}

	static SoundsDirector MakeSoundsDirector()
	{
		SoundsDirector sd = new GameObject("sounds_director").AddComponent<SoundsDirector>();
		// Two sources sit on one object: the first for one-shot sounds, the second for music,
		// which SoundsDirector fades on its own.
		sd.source_sounds = sd.gameObject.AddComponent<AudioSource>();
		sd.source_music = sd.gameObject.AddComponent<AudioSource>();
		// Each clip is mono, 44100 samples at 44100 Hz, so one second long.
		sd.clips = System.Array.ConvertAll(sounds, s => AudioClip.Create(s, 44100, 1, 44100, false));
		return sd;
	}

	static GameObject MakeLevelButton(string name)
	{
		// Made without a label, so FindButton matches it by object name or by the text of its
		// text_num_level child. It is then resized from 100 by 100 to 160 by 160.
		Button b = Build.Button(name, null, null);
		b.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 160);
		b.gameObject.AddComponent<Animation>();
		b.gameObject.AddComponent<NCButton>();
		Build.Label("text_num_level", b.transform, "").gameObject.AddComponent<Outline>();
		Build.Image("btn_bg_unlock", b.transform, Color.white);
		return b.gameObject;
	}
}
