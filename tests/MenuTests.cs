/*
 * Drives the menus with Game.Start and Game.Run command strings, then checks scenes, buttons, ads
 * and the star prompt. Tests that need saved state keep the folder returned by Game.Start or
 * Game.Starts. They then start again on that folder to check purchases, opened levels and prompt
 * answers after a restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The 2.1-second wait comes before the first click of each test that uses this helper.
	/// </summary>
	static void StartMenu(string folder = null)
	{
		Game.Start(folder);
		Game.Run("wait 2.1");
	}

	[Fact]
	public void StartMenuButtonsPlayOpenLevelsAndShare()
	{
		StartMenu();
		Game.Run("click share");
		Assert.Contains("I have reached level 1 in", ShareSheet.Instance.shared[0]);
		Game.Run("click levels");
		Assert.Equal("ui_levels_menu", Engine.sceneName);
		// Short waits let each scene load before the next click; on a new save, play opens
		// level_1.
		Game.Run("wait 0.1", "click back", "wait 0.1", "click play");
		Assert.Equal("level_1", Engine.sceneName);
	}

	[Fact]
	public void NoAdsPurchaseUnpaidKeepsAdsOn()
	{
		StartMenu();
		Game.Run("click no ads");
		Assert.True(AllSDK.AdsOn);
	}

	[Fact]
	public void PaidNoAdsPurchaseTurnsAdsOffForGood()
	{
		string folder = Game.Start();
		Game.Run("wait 2.1");
		Sdkbox.IAP.paid = true;
		Game.Run("click no ads");
		Assert.False(AllSDK.AdsOn);

		// Restarting on the same folder shows ads_on saved as false before any wait, and a cached
		// interstitial is then not counted as shown.
		Game.Start(folder);
		Assert.False(GD.Instance().ads_on);
		Game.Run("wait 2.1");
		Ads ads = MainDirector.Instance().SDKs().u_admob;
		ads.InterCache();
		ads.InterShow();
		Assert.Equal(0, Ads.Instance.shown);
	}

	[Fact]
	public void EscapeGoesBackFromLevelToMenusThenQuits()
	{
		Game.PlayLevel();
		Game.Run("key escape");
		Assert.Equal("ui_levels_menu", Engine.sceneName);
		Game.Run("key escape");
		Assert.Equal("ui_start", Engine.sceneName);
		Game.Run("key escape");
		Assert.True(Engine.quit);
	}

	/// <summary>
	/// Matches a label by its name and its decimal text; returns null if none matches, so callers
	/// then fail on .transform.
	/// </summary>
	static Text LevelText(int number)
	{
		foreach (Text t in Object.FindObjectsOfType<Text>())
			if (t.name == "text_num_level" && t.text == "" + number) return t;
		return null;
	}

	[Fact]
	public void LevelMenuLaysOutTheChapterAndSwitchesChapters()
	{
		StartMenu();
		Game.Run("click levels", "wait 0.1");
		UILevelMenu menu = Game.Find<UILevelMenu>();
		// The button is the label's parent: levels 1 to 4 fill a row from x -300 to 300, 200
		// apart, and level 5 starts a row 300 lower.
		Assert.Equal(new Vector3(-300, 150, 0), LevelText(1).transform.parent.localPosition);
		Assert.Equal(new Vector3(300, 150, 0), LevelText(4).transform.parent.localPosition);
		Assert.Equal(new Vector3(-300, -150, 0), LevelText(5).transform.parent.localPosition);
		Assert.Equal("level_btn_unlock(Clone)", LevelText(1).transform.parent.name);
		Assert.Equal(menu.color_chapters[0], LevelText(1).color);
		Assert.Equal("level_btn_lock(Clone)", LevelText(2).transform.parent.name);
		// Locked buttons still tint btn_bg_unlock with the chapter colour.
		Assert.Equal(menu.color_chapters[0], LevelText(2).transform.parent.Find("btn_bg_unlock").GetComponent<Image>().color);
		Assert.False(menu.btn_prevChapter.gameObject.activeSelf);

		Game.Run("click next");
		Assert.False(menu.btn_nextChapter.gameObject.activeSelf);
		Assert.True(menu.btn_prevChapter.gameObject.activeSelf);
		// The selected chapter button takes its chapter colour and the other one turns gray.
		Assert.Equal(menu.color_chapters[1], menu.arr_bnt_chapters[1].GetComponent<Image>().color);
		Assert.Equal(Color.gray, menu.arr_bnt_chapters[0].GetComponent<Image>().color);
		Game.Run("click chapter 1");
		Assert.False(menu.btn_prevChapter.gameObject.activeSelf);
		Assert.Equal(5, Object.FindObjectsOfType<NCButton>().Length);
	}

	[Fact]
	public void LevelMenuPlaysOpenedLevelsOnlyAfterTheClick()
	{
		StartMenu();
		Game.Run("click levels", "wait 0.1", "click 2", "wait 0.5");
		Assert.Equal("ui_levels_menu", Engine.sceneName);
		Game.Run("click 1");
		Assert.Contains("anim_btn_level_click", LevelText(1).transform.parent.GetComponent<Animation>().played);
		// Level 1 loads between 0.2 and 0.3 seconds after its click, while clicking locked level 2
		// earlier loaded nothing.
		Game.Run("wait 0.2");
		Assert.Equal("ui_levels_menu", Engine.sceneName);
		Game.Run("wait 0.1");
		Assert.Equal("level_1", Engine.sceneName);
	}

	[Fact]
	public void LevelMenuOpensOnTheChapterOfTheCurrentLevel()
	{
		StartMenu();
		MainDirector.Instance().LevelCont().OpenLevel("level_7");
		MainDirector.Instance().LevelCont().id_currentLevel = "level_7";
		Game.Run("click levels", "wait 0.1");
		Assert.False(Game.Find<UILevelMenu>().btn_nextChapter.gameObject.activeSelf);
		// Here label 2 is unlocked and label 1 locked, so labels count within the chapter, with
		// label 2 standing for level_7.
		Assert.Equal("level_btn_unlock(Clone)", LevelText(2).transform.parent.name);
		Assert.Equal("level_btn_lock(Clone)", LevelText(1).transform.parent.name);
	}

	[Fact]
	public void LevelDirectorStacksItemsAndKeepsTheBoxAtTheCamera()
	{
		StartMenu();
		Game.Run("click levels", "wait 0.1");
		// Six level items are expected, 500 units apart from y -200 down.
		float[] ys = { -200, -700, -1200, -1700, -2200, -2700 };
		int i = 0;
		foreach (RectTransform t in Object.FindObjectsOfType<RectTransform>())
			if (t.name.StartsWith("level_item")) Assert.Equal(ys[i++], t.position.y);
		Assert.Equal(6, i);
		Camera.main.transform.position = new Vector3(1, 2, -10);
		Game.Run("wait 0.1");
		Assert.Equal(Camera.main.transform.position, Game.Find<LevelDirector>().box.transform.position);
	}

	static bool ReviewShown()
	{
		return Game.Find<Review>() != null;
	}

	[Fact]
	public void ReviewComesFromTheThirdStart()
	{
		// After Starts(1), the next Start is the second one, where the prompt's no button is
		// inactive; the prompt first comes on the third start.
		string folder = Game.Starts(1);
		Game.Start(folder);
		Game.Run("wait 2.2", "click levels", "click back");
		Assert.Contains("no active button no", Game.Output("click no"));
		Assert.False(ReviewShown());
		Game.Start(folder);
		Game.Run("wait 2.2");
		Assert.True(ReviewShown());
	}

	[Theory]
	[InlineData("btn_star_2", false)]
	[InlineData("no", false)]
	[InlineData("btn_star_5", true)]
	public void ReviewAnswersHideItForGood(string button, bool opensStore)
	{
		string folder = Game.Starts(2);
		Game.Start(folder);
		Game.Run("wait 2.2");
		string printed = Game.Output("click " + button);
		Assert.False(ReviewShown());
		Assert.Equal(opensStore, printed.Contains("open url: market://"));
		Game.Start(folder);
		Game.Run("wait 2.2");
		Assert.False(ReviewShown());
	}

	[Fact]
	public void ReviewLaterHidesItUntilTheNextStart()
	{
		string folder = Game.Starts(2);
		Game.Start(folder);
		// Later hides the prompt even across a visit to the levels menu and back, yet the next
		// start shows it again.
		Game.Run("wait 2.2", "click later", "click levels", "wait 0.1", "click back", "wait 0.1");
		Assert.False(ReviewShown());
		Game.Start(folder);
		Game.Run("wait 2.2");
		Assert.True(ReviewShown());
	}
}
