// Makes the objects of each scene: the boot scene, the start menu, the level menu and the one
// level layout that every level name loads (level_1 also holds the Lessons window).
using System;
using UnityEngine;
using UnityEngine.UI;
using Sdkbox;

public static class Scenes
{
	/// <summary>
	/// Player.Boot installs this as Engine.sceneBuilder. Every name in Prefabs.chapters builds the
	/// same Level layout, so level_7 is found in the second chapter and loads it. Any other name
	/// throws ArgumentException.
	/// </summary>
	public static void Make(string name)
	{
		if (name == "boot") Boot();
		else if (name == "ui_start") StartMenu();
		else if (name == "ui_levels_menu") LevelsMenu();
		else if (Array.Exists(Prefabs.chapters, c => Array.IndexOf(c, name) >= 0)) Level(name);
		else throw new ArgumentException("no scene " + name);
	}

	static void Boot()
	{
		GameObject go = Build.Make("main_director");
		// The director gets isPersistant set, along with the sounds director and level container
		// prefabs.
		MainDirector md = go.AddComponent<MainDirector>();
		md.isPersistant = true;
		md.prefab_sounds_director = Prefabs.soundsDirector;
		md.prefab_levels_container = Prefabs.levelsContainer;
		// A successful purchase on the IAP beside it is passed to the director's
		// PurshcaseRemovingOfAds.
		go.AddComponent<IAP>().onSuccess.AddListener(md.PurshcaseRemovingOfAds);
	}

	static void MenuCamera()
	{
		// Tagged MainCamera so Camera.main finds it; it stays at the origin, unlike the level
		// camera.
		Build.Make("main_camera", null, 0, 0, "MainCamera").AddComponent<UnityEngine.Camera>();
	}

	static void StartMenu()
	{
		MenuCamera();
		UIStartMenu menu = Build.UI("ui_start", null, 1080, 1920).AddComponent<UIStartMenu>();
		// The click command can reach each button by object name, such as btn_play, or by label,
		// such as play.
		menu.btn_play = Build.Button("btn_play", menu.transform, "play");
		menu.btn_levels = Build.Button("btn_levels", menu.transform, "levels");
		menu.btn_share = Build.Button("btn_share", menu.transform, "share");
		menu.btn_no_ads = Build.Button("btn_no_ads", menu.transform, "no ads");

		// The review window is a separate root, not a child of the menu.
		Review review = Build.UI("review", null, 900, 600).AddComponent<Review>();
		review.main_text = Build.Label("review_text", review.transform, "Do you like the game?");
		review.btn_no = Build.Button("btn_no", review.transform, "no");
		review.btn_later = Build.Button("btn_later", review.transform, "later");
		// Star buttons have no label, so only their object names reach them.
		review.btn_star_1 = Build.Button("btn_star_1", review.transform, null);
		review.btn_star_2 = Build.Button("btn_star_2", review.transform, null);
		review.btn_star_3 = Build.Button("btn_star_3", review.transform, null);
		review.btn_star_4 = Build.Button("btn_star_4", review.transform, null);
		review.btn_star_5 = Build.Button("btn_star_5", review.transform, null);
	}

	static void LevelsMenu()
	{
		MenuCamera();
		UILevelMenu menu = Build.UI("ui_levels_menu", null, 1080, 1920).AddComponent<UILevelMenu>();
		menu.instance_button_unlock = Prefabs.levelButtonUnlock;
		menu.instance_button_lock = Prefabs.levelButtonLock;
		menu.levelContainer = Prefabs.levelsContainer;
		menu.prefab_pc = Prefabs.pancake;
		menu.canvas_cont_levels = Build.UI("levels", menu.transform, 800, 600).AddComponent<Canvas>();
		menu.button_back = Build.Button("btn_back", menu.transform, "back");
		menu.btn_prevChapter = Build.Button("btn_prev", menu.transform, "prev");
		menu.btn_nextChapter = Build.Button("btn_next", menu.transform, "next");
		// There is one button per chapter, named and labelled from 1: with two chapters, these are
		// btn_chapter_1 and btn_chapter_2.
		menu.arr_bnt_chapters = new Button[Prefabs.chapters.Length];
		for (int i = 0; i < Prefabs.chapters.Length; i++)
			menu.arr_bnt_chapters[i] = Build.Button("btn_chapter_" + (i + 1), menu.transform, "chapter " + (i + 1));
		// Two colours, as many as the chapters listed in Prefabs.
		menu.color_chapters = new[] { new Color(0.9f, 0.4f, 0.2f), new Color(0.2f, 0.6f, 0.9f) };
		menu.color_chapter_unselected = Color.gray;

		LevelDirector ld = Build.Make("level_director").AddComponent<LevelDirector>();
		ld.box = Build.Make("box");
		ld.prefab_levelItems = Prefabs.levelItems;
	}

	static void Level(string name)
	{
		// The camera sits at z -10, behind the layout at z 0, and also carries the colours and
		// every level director.
		GameObject cam = Build.Make("main_camera", null, 0, 0, "MainCamera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<UnityEngine.Camera>();
		ColorContainer colors = cam.AddComponent<ColorContainer>();
		colors.bg = new Color(0.15f, 0.15f, 0.2f);
		colors.bubl = new Color(1f, 0.85f, 0.2f);
		colors.splashes = new[] { new Color(0.9f, 0.2f, 0.4f), new Color(0.2f, 0.8f, 0.5f), new Color(0.3f, 0.5f, 1f) };
		GameDirector gd = cam.AddComponent<GameDirector>();
		cam.AddComponent<BulbDirector>().prefab_bulb = Prefabs.bubl.gameObject;
		cam.AddComponent<CameraController>();
		SplashDirector sd = cam.AddComponent<SplashDirector>();
		sd.prefab_splash = Prefabs.splash;
		sd.prefab_splash_generator = Prefabs.splashGenerator;

		gd.prefab_ui_load_level = Prefabs.loadScreen;
		gd.curve_dt_start_screen = Build.Line(1, 0);
		Transform ui = Build.UI("ui", null, 1080, 1920).transform;
		ui.gameObject.AddComponent<Canvas>();
		gd.txt_points = Build.Label("text_points", ui, "");
		gd.icon_points = Build.Image("icon_points", ui, Color.white).gameObject;
		gd.icon_points.AddComponent<Animation>();
		// The danger frame and the black screen start fully transparent, with alpha 0.
		gd.frame_dangerous = Build.Image("frame_dangerous", ui, new Color(1, 0, 0, 0));
		gd.btn_pause = Build.Button("btn_pause", ui, "pause");
		gd.btn_resume = Build.Button("btn_resume", ui, "resume");
		gd.black_screen = Build.Image("black_screen", ui, new Color(0, 0, 0, 0));

		// The start is at (0, 1), above the floor. The floor is 30 wide and 1 high at y -1, so its
		// top lies at y -0.5.
		Build.Make("start_position", null, 0, 1, "StartPosition");
		Build.Block("floor", null, 0, -1, 30, 1, TypeBlockSplashed.STATIC);
		// tube_moved at (0, 4) holds a kinematic block and two points 3 units either side of it,
		// at world x -3 and 3.
		TubeMoved tube = Build.Make("tube_moved", null, 0, 4).AddComponent<TubeMoved>();
		tube.curve_move = Build.Line(0.5f, 1);
		Build.Block("tube", tube.transform, 0, 0, 2, 0.4f, TypeBlockSplashed.DYNAMIC);
		Build.Make("p_1", tube.transform, -3, 0);
		Build.Make("p_2", tube.transform, 3, 0);
		Build.Block("rotated", null, 7, 4, 2, 0.3f, TypeBlockSplashed.DYNAMIC).gameObject.AddComponent<ObjectRotated>();

		// The star, exit and portals are triggers; the drill is a solid static box tagged Drill.
		Star star = Build.Make("star", null, 3, -0.25f).AddComponent<Star>();
		star.prefab_pc = Prefabs.pancake;
		star.gameObject.AddComponent<Animation>();
		Build.Trigger(star.gameObject.AddComponent<CircleCollider2D>()).radius = 0.3f;
		GameObject exit = Build.Make("end_point", null, 7, -0.2f);
		exit.AddComponent<EndLevelPoint>();
		exit.AddComponent<Animation>();
		Build.Trigger(exit.AddComponent<BoxCollider2D>()).size = new Vector2(0.6f, 0.6f);
		Build.Box("drill", null, -12, -0.2f, 0.6f, 0.6f, RigidbodyType2D.Static, "Drill").AddComponent<DangerousObject>();
		// The two portals are linked both ways, each naming the other as attached_portal.
		Portal a = Portal("portal_a", -3, -0.2f);
		Portal b = Portal("portal_b", -8, 1);
		a.attached_portal = b;
		b.attached_portal = a;
		// A 60 by 2 trigger at y -8 spans x -30 to 30 below the floor.
		Build.Trigger(Build.Make("beyond", null, 0, -8, "Beyond").AddComponent<BoxCollider2D>()).size = new Vector2(60, 2);

		// Only level_1 gets the Lessons window.
		if (name == "level_1") Lessons(ui);
	}

	/// <summary>
	/// Each portal is tagged Portal and carries a 0.5 by 0.5 trigger.
	/// </summary>
	static Portal Portal(string name, float x, float y)
	{
		Portal p = Build.Make(name, null, x, y, "Portal").AddComponent<Portal>();
		p.prefab_pc = Prefabs.pancake;
		Build.Trigger(p.gameObject.AddComponent<BoxCollider2D>()).size = new Vector2(0.5f, 0.5f);
		return p;
	}

	static void Lessons(Transform ui)
	{
		Lessons lessons = Build.UI("lessons", ui, 900, 900).AddComponent<Lessons>();
		lessons.lessonsStrings = new[] {
			"Hold the right half of the screen to roll right",
			"Hold the left half of the screen to roll left",
			"Take every star to open the exit",
		};
		// There is one image per lesson string, so the three texts get lesson_1 to lesson_3.
		lessons.lessonsImages = new Image[lessons.lessonsStrings.Length];
		for (int i = 0; i < lessons.lessonsImages.Length; i++)
			lessons.lessonsImages[i] = Build.Image("lesson_" + (i + 1), lessons.transform, Color.white);
		lessons.lessonsText = Build.Label("lesson_text", lessons.transform, "");
		lessons.btn_prev = Build.Button("btn_prev", lessons.transform, "prev");
		lessons.btn_next = Build.Button("btn_next", lessons.transform, "next");
		lessons.btn_close = Build.Button("btn_close", lessons.transform, "close");
	}
}
