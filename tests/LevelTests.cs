/*
 * Plays levels through the player's commands and checks the behaviour in each one: load screen,
 * rolling, star and exit, portals, drill, pause, lessons and moving parts. Most tests begin with
 * Game.PlayLevel, which waits 2.1 s for the start menu, sets the level id, clicks play and
 * defaults to level_2. The positions, times and speeds asserted below belong to those levels'
 * layouts. Each 0.02 s frame of a wait or hold advances the physics and the scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Game.Ball returns null once the ball is gone, so calling this after the ball has died throws
	/// NullReferenceException instead of returning null.
	/// </summary>
	static Rigidbody2D Body()
	{
		return Game.Ball().GetComponent<Rigidbody2D>();
	}

	/// Puts the ball there at rest once it has landed.
	static void Place(float x, float y)
	{
		// The wait has to come first; only then is the transform moved and the velocity zeroed.
		// Callers therefore pass world coordinates from the level's layout.
		Game.Run("wait 1");
		Game.Ball().transform.position = new Vector3(x, y, 0);
		Body().velocity = Vector2.zero;
	}

	[Fact]
	public void LevelStartShowsTheLoadScreenColoursAndPoints()
	{
		Game.PlayLevel("level_7");
		CanvasGroup load = Game.Find<CanvasGroup>("ui_load_level(Clone)");
		// level_7 shows "#2" on its load screen, so the label shown is not the number in the level
		// id.
		Assert.Equal("#2", load.transform.Find("text_level").GetComponent<Text>().text);
		Assert.Equal(Camera.main.GetComponent<ColorContainer>().bg, Camera.main.backgroundColor);
		// The counter is formatted as " taken / total" with a leading space, and no star has been
		// taken yet.
		Assert.Equal(" 0 / 1", GameDirector.instance.txt_points.text);
		Assert.True(GameDirector.instance.icon_points.activeSelf);
		Game.Run("wait 0.7");
		// Sampled 0.7 s in, the load screen is about half faded. By 1.6 s it is destroyed, which
		// the == null check below tests the way Unity objects compare to null.
		Assert.InRange(load.alpha, 0.45f, 0.55f);
		Game.Run("wait 0.9");
		Assert.True(load == null);
	}

	[Fact]
	public void BallStartsAtStartPositionAndRollsWhereHeld()
	{
		Game.PlayLevel();
		// The third argument is a precision in decimal places, so x must round to 0 at three
		// places.
		Assert.Equal(0, Game.Ball().transform.position.x, 3);
		Assert.Equal(StateBubl.LIVE, Game.Ball().stateBubl);
		SpriteRenderer visible = Game.Find<SpriteRenderer>("bubl_visible(Clone)");
		Assert.Equal(GameDirector.instance.ColorCont().bubl, visible.color);
		// The ball starts from rest at (-1.5, -0.25). The speed after 0.1 s of holding must lie
		// between 0.5 and 3. A short pause and a 0.02 s hold may then change it only by -0.1 to
		// 0.3, and after another 0.5 s it must sit just under 6.
		Place(-1.5f, -0.25f);
		Game.Run("hold right 0.1");
		float early = Body().velocity.x;
		Game.Run("wait 0.02", "hold right 0.02");
		Assert.InRange(Body().velocity.x - early, -0.1f, 0.3f);
		Game.Run("hold right 0.5");
		Assert.InRange(early, 0.5f, 3);
		Assert.InRange(Body().velocity.x, 5.5f, 6.001f);
		// Angles are counterclockwise positive, so rolling right gives a negative angular velocity
		// and rolling left a positive one.
		Assert.True(Body().angularVelocity < 0);
		// The visible sprite follows the ball in x and y and is wider than tall while it rolls.
		// The camera has followed it to positive x.
		Assert.Equal((Vector2)Game.Ball().transform.position, (Vector2)visible.transform.position);
		Assert.True(visible.transform.localScale.x > visible.transform.localScale.y);
		Assert.True(Camera.main.transform.position.x > 0);
		Game.Run("hold left 0.6");
		Assert.True(Body().velocity.x < 0 && Body().angularVelocity > 0);
	}

	[Fact]
	public void StarIsTakenAndOpensTheExit()
	{
		Game.PlayLevel();
		// In level_2, a second's wait and 0.9 s of holding right reach the star. Taking it prints
		// its sound, plays star_end, raises the counter and opens the exit.
		string printed = Game.Output("wait 1", "hold right 0.9");
		Assert.Contains("sound: check_point", printed);
		Assert.True(Game.Find<Star>().IsFinished());
		Assert.Contains("star_end", Game.Find<Star>().GetComponent<Animation>().played);
		Assert.Equal(" 1 / 1", GameDirector.instance.txt_points.text);
		Assert.Contains("end_point_open", Game.Find<EndLevelPoint>().GetComponent<Animation>().played);
	}

	[Fact]
	public void ExitLoadsTheNextLevelAndReportsIt()
	{
		Game.PlayLevel("level_5");
		// Holding right for 2 s in level_5 reaches the exit, and the ball is removed at once. The
		// scene still reads level_5 until the wait below, after which level_6 is loaded, saved as
		// current and marked open in the GDB file. The report adds two achievements and a score of
		// 60, and one AllSDK object remains after the load.
		string printed = Game.Output("wait 1", "hold right 2");
		Assert.Contains("sound: end_point", printed);
		Assert.Null(Game.Ball());
		Assert.Equal("level_5", Engine.sceneName);
		Game.Run("wait 1.5");
		Assert.Equal("level_6", Engine.sceneName);
		Assert.Equal("level_6", GD.Instance().id_current_level);
		Assert.True(GameData.GetDataObject<GD>("GDB").levelsOpened["level_6"]);
		Assert.Contains("ACHIEVEMENT_ID_LEVEL_4", GamesServices.Instance.achievements);
		Assert.Contains("ACHIEVEMENT_ID_CHAPTER_1", GamesServices.Instance.achievements);
		Assert.Contains(60, GamesServices.Instance.scores);
		Assert.Single(Object.FindObjectsOfType<AllSDK>());
	}

	[Fact]
	public void EndOfLevelShowsACachedInterstitialOneTimeInThree()
	{
		Game.PlayLevel();
		int ends = 0;
		// Each of the nine rounds caches an interstitial and then plays on, and only the growth of
		// Ads.Instance.shown is counted. The range 1 to 8 checks that some rounds show an ad and
		// not all of them, not the exact one-in-three rate.
		for (int i = 0; i < 9; i++)
		{
			Ads.Instance.InterCache();
			int before = Ads.Instance.shown;
			Game.Run("hold right 2.5", "wait 1.5");
			ends += Ads.Instance.shown - before;
		}
		Assert.InRange(ends, 1, 8);
	}

	[Fact]
	public void DrillKillsTheBallAndTheLevelRestarts()
	{
		Game.PlayLevel();
		// Holding left passes through the portal and into the drill, and the splash left beyond x
		// = -11 marks where the ball died. Game.Output also captures the error stream, so any
		// exception the engine logs would appear in this text.
		string printed = Game.Output("wait 1", "hold left 2");
		Assert.Contains("sound: portal", printed);
		Assert.Contains("sound: bubl_deal", printed);
		Assert.DoesNotContain("Exception", printed);
		Assert.Null(Game.Ball());
		Assert.Contains(Camera.main.GetComponent<SplashDirector>().GetSplashes(), s => s.transform.position.x < -11);
		Game.Run("wait 1.5");
		Assert.Equal("level_2", Engine.sceneName);
		Assert.NotNull(Game.Ball());
		Assert.Equal("level_2", GD.Instance().id_current_level);
		// After the same level reloads with a new ball, the ball is put beside the drill. It is
		// stepped 0.02 s at a time, for at most 100 steps, until bubl_deal prints. Showing and
		// holding input right after the death must log no exception.
		Place(-10.5f, -0.25f);
		string dying = "";
		for (int i = 0; i < 100 && !dying.Contains("bubl_deal"); i++) dying = Game.Output("hold left 0.02");
		Assert.DoesNotContain("Exception", dying + Game.Output("show", "hold left 1"));
		Assert.Null(Game.Ball());
	}

	[Fact]
	public void BeyondRemovesTheBall()
	{
		Game.PlayLevel();
		// y = -6.5 lies below the level, and half a second there removes the ball.
		Place(0, -6.5f);
		Game.Run("wait 0.5");
		Assert.Null(Game.Ball());
	}

	[Fact]
	public void PortalEjectsFromItsPartnerAndBlocksInputAWhile()
	{
		Game.PlayLevel();
		Place(-2.5f, -0.25f);
		// Starting at x = -2.5, a 0.1 s hold left enters the portal. The ball comes out between x
		// = -9 and -8, moving at -8 to one decimal place.
		string printed = Game.Output("hold left 0.1");
		Assert.Contains("sound: portal", printed);
		Assert.InRange(Game.Ball().transform.position.x, -9, -8);
		Assert.Equal(-8, Body().velocity.x, 1);
		Game.Ball().transform.position = new Vector3(12, -0.25f, 0);
		// Input stays blocked for a while after the portal: 0.6 s of holding right still leaves
		// the ball moving left faster than 4. Only after another 0.5 s does holding right make the
		// velocity positive.
		Game.Run("hold right 0.6");
		Assert.True(Body().velocity.x < -4);
		Game.Run("hold right 0.5");
		Assert.True(Body().velocity.x > 0);
	}

	[Fact]
	public void SpeedCapIsSkippedInsideAPortal()
	{
		Game.PlayLevel();
		// With the cap lowered to 2, the ball placed at (-3, -0.2) is above 7 after 0.06 s, so the
		// cap is not applied there. Half a second later it is back under 2, with 0.01 of slack.
		Game.Ball().maxLinearSpeed = 2;
		Place(-3, -0.2f);
		Game.Run("wait 0.06");
		Assert.True(Body().velocity.magnitude > 7);
		Game.Run("wait 0.5");
		Assert.InRange(Body().velocity.magnitude, 0, 2.01f);
	}

	[Theory]
	[InlineData(-11.5f, 0.6f)]
	[InlineData(-9.5f, 0.3f)]
	[InlineData(-6f, 0f)]
	public void DangerFrameGrowsNearTheDrill(float x, float alpha)
	{
		Game.PlayLevel();
		Game.Run("wait 1");
		// The ball is put to SLEEP before it is moved, so only x differs between cases. The
		// frame's alpha is compared to two places after two 0.02 s frames, for example 0.3 at x =
		// -9.5.
		Game.Ball().SetState(StateBubl.SLEEP);
		Game.Ball().transform.position = new Vector3(x, -0.2f, 0);
		Game.Run("wait 0.04");
		Assert.Equal(alpha, GameDirector.instance.frame_dangerous.color.a, 2);
	}

	[Fact]
	public void PauseStopsTimeAndResumeUndoesIt()
	{
		Game.PlayLevel();
		Game.Run("click pause");
		// Pausing sets timeScale to 0, dims the black screen to 0.3 alpha and swaps the pause
		// button for resume.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0.3f, GameDirector.instance.black_screen.color.a, 3);
		Assert.True(GameDirector.instance.btn_resume.gameObject.activeSelf);
		Assert.False(GameDirector.instance.btn_pause.gameObject.activeSelf);
		Vector3 at = Game.Ball().transform.position;
		Game.Run("wait 1");
		// Assert.Equal goes through Vector3.Equals, which needs a squared distance under 1e-10. A
		// second of paused frames must leave the ball exactly where it was, not merely close.
		Assert.Equal(at, Game.Ball().transform.position);
		Game.Run("click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, GameDirector.instance.black_screen.color.a);
		Assert.True(GameDirector.instance.btn_pause.gameObject.activeSelf);
		Game.Run("wait 0.2");
		Assert.NotEqual(at, Game.Ball().transform.position);
	}

	[Fact]
	public void LessonsWalkPagesAndHoldTheGameUntilClosed()
	{
		Game.Start();
		// The level id is not set here, and the Lessons window stays open. While it is open the
		// music plays at 0.5 and holding right leaves the ball still.
		Game.Run("wait 2.1", "click play", "wait 1");
		Lessons lessons = Game.Find<Lessons>();
		AudioSource music = MainDirector.Instance().Sounds().source_music;
		Assert.True(lessons.lessonsImages[0].gameObject.activeSelf);
		Assert.False(lessons.btn_prev.gameObject.activeSelf);
		Assert.Equal(0.5f, music.volume);
		Game.Run("hold right 1");
		Assert.Equal(0, Body().velocity.x, 3);
		// Two clicks of next reach page 2, where the first image and the next button are hidden.
		// Prev goes back to page 1.
		Game.Run("click next", "click next");
		Assert.Equal(lessons.lessonsStrings[2], lessons.lessonsText.text);
		Assert.False(lessons.lessonsImages[0].gameObject.activeSelf);
		Assert.False(lessons.btn_next.gameObject.activeSelf);
		Game.Run("click prev");
		Assert.Equal(lessons.lessonsStrings[1], lessons.lessonsText.text);
		Game.Run("click close", "wait 0.5");
		Assert.True(lessons == null);
		// Half a second after closing, the music is partway back, between 0.7 and 0.8. It reaches
		// 1 after the next second.
		Assert.InRange(music.volume, 0.7f, 0.8f);
		Game.Run("hold right 0.5", "wait 0.5");
		Assert.True(Body().velocity.x > 0);
		Assert.Equal(1, music.volume);
		// Once closed, this later click leaves no Lessons object.
		Game.Run("click 2");
		Assert.Null(Game.Find<Lessons>());
	}

	[Fact]
	public void TubeMovesToAndFroAndObjectTurns()
	{
		Game.PlayLevel();
		Transform tube = Game.Find<TubeMoved>().transform.Find("tube");
		Transform turning = Game.Find<ObjectRotated>().transform;
		Game.Run("wait 1");
		// The tube is sampled at 1, 4 and 7 s. A negative product of the two moves means it turned
		// back between them, for example moving +2 and then -1.
		float x1 = tube.position.x;
		Game.Run("wait 3");
		float x2 = tube.position.x;
		Game.Run("wait 3");
		Assert.InRange(tube.position.x, -3, 3);
		Assert.True((x2 - x1) * (tube.position.x - x2) < 0);
		// eulerAngles wraps into [0, 360), and 30 * 7 = 210 matches 30 degrees a second over the
		// seven seconds waited here, to zero decimal places.
		Assert.Equal(30 * 7f, turning.rotation.eulerAngles.z, 0);
	}

	[Fact]
	public void SlideBlotPlaysWhileTheBallSlides()
	{
		Game.PlayLevel();
		ParticleSystem blot = Game.Find<ParticleSystem>("ps_blot_slide(Clone)");
		Game.Run("wait 1", "hold right 0.5");
		// The blot plays while the ball rolls right. An upward velocity of 8 stops it within 0.1
		// s.
		Assert.True(blot.isPlaying);
		Body().velocity = new Vector2(0, 8);
		Game.Run("wait 0.1");
		Assert.False(blot.isPlaying);
	}
}
