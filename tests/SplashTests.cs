/*
 * Plays a level and checks the splashes kept by the SplashDirector on the main camera. The tests
 * cover where a hit places a splash and what it is parented to, the generator that follows a fall,
 * and the camera zoom.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

public class SplashTests
{
	static List<Spash> Splashes()
	{
		return Camera.main.GetComponent<SplashDirector>().GetSplashes();
	}

	[Fact]
	public void HitOnAStaticBlockPaintsASplashTurnedAlongTheHit()
	{
		Game.PlayLevel();
		Game.Run("wait 0.6");
		// The splash's parent is the placed object; on the static floor it stays unparented,
		// turned 90 degrees, at x 0.
		Transform splash = Splashes()[0].transform.parent;
		Assert.Contains(Splashes()[0].GetComponent<SpriteRenderer>().color, GameDirector.instance.ColorCont().splashes);
		Assert.Equal(90, splash.rotation.eulerAngles.z, 1);
		Assert.Equal(0, splash.position.x, 2);
		Assert.Null(splash.parent);
		BlockSplashed floor = Game.Find<BlockSplashed>("floor");
		Color bg = GameDirector.instance.ColorCont().bg;
		// The floor shows the background colour at half alpha, and its mask uses a custom range
		// whose front layer is splash static.
		Assert.Equal(new Color(bg.r, bg.g, bg.b, 0.5f), floor.GetComponent<SpriteRenderer>().color);
		SpriteMask mask = floor.GetComponent<SpriteMask>();
		Assert.True(mask.isCustomRangeActive);
		Assert.Equal(SortingLayer.NameToID("splash static"), mask.frontSortingLayerID);
		Assert.Null(floor.GetComponent<SortingGroup>());
	}

	[Fact]
	public void HitOnAMovingBlockPaintsASplashThatMovesWithIt()
	{
		Game.PlayLevel();
		Transform tube = Game.Find<BlockSplashed>("tube").transform;
		Assert.Equal(SortingLayer.NameToID("objects dynamic"), tube.GetComponent<SortingGroup>().sortingLayerID);
		Game.Run("wait 1");
		Game.Ball().transform.position = tube.position + new Vector3(0, 0.6f, 0);
		Game.Run("wait 0.2");
		// With the ball set 0.6 above the tube, the splash lands under the tube, so its offset
		// from the tube stays fixed.
		Transform splash = Splashes().Find(s => s.transform.parent.parent == tube).transform.parent;
		Vector3 offset = splash.position - tube.position;
		Game.Run("wait 0.5");
		Assert.Equal(offset, splash.position - tube.position);
	}

	[Fact]
	public void GeneratorStartsAfterAFallAndItsParticlesBecomeSplashes()
	{
		Game.PlayLevel();
		string printed = Game.Output("wait 0.6");
		Assert.Contains("sound: splash_generator", printed);
		SplashGenerator generator = Game.Find<SplashGenerator>();
		Assert.NotNull(generator);
		Assert.Equal(Splashes()[0].GetComponent<SpriteRenderer>().color, generator.GetComponent<ParticleSystem>().startColor);
		Game.Run("wait 2");
		// Unity's == treats a destroyed object as null while the reference itself is not null, so
		// Assert.Null would not see the generator gone.
		Assert.True(generator == null);
		Assert.True(Splashes().Count > 3);
		Assert.All(Splashes(), s => Assert.InRange(s.transform.parent.position.y, -0.7f, -0.1f));
	}

	[Fact]
	public void HitSoonAfterAContactStartsNoGenerator()
	{
		Game.PlayLevel();
		Game.Run("wait 2.5");
		int count = Splashes().Count;
		// A 0.2 lift gives one more splash and no generator; a 1-unit lift gives a generator
		// again.
		Game.Ball().transform.position += new Vector3(0, 0.2f, 0);
		Game.Run("wait 0.3");
		Assert.Equal(count + 1, Splashes().Count);
		Assert.Null(Game.Find<SplashGenerator>());
		Game.Ball().transform.position += new Vector3(0, 1f, 0);
		Game.Run("wait 0.6");
		Assert.NotNull(Game.Find<SplashGenerator>());
	}

	[Fact]
	public void CameraZoomsByTheFarthestNearbySplash()
	{
		Game.PlayLevel();
		Game.Run("wait 3");
		SplashDirector director = Camera.main.GetComponent<SplashDirector>();
		Vector3 ball = Game.Ball().transform.position;
		director.AddSplash(ball + new Vector3(-5.5f, 0, 0), Color.white, Vector2.up, null, false);
		director.AddSplash(ball + new Vector3(2, 1.6f, 0), Color.white, Vector2.up, null, false);
		// Only splashes within 5 in x and 1.5 in y of the ball count, so both added ones are left
		// out: -5.5 is too far in x, 1.6 too high in y.
		float far = 0;
		foreach (Spash s in Splashes())
		{
			Vector3 d = s.transform.parent.position - ball;
			if (Mathf.Abs(d.x) <= 5 && Mathf.Abs(d.y) <= 1.5f) far = Mathf.Max(far, Mathf.Abs(d.x));
		}
		Game.Run("wait 8");
		// Size is 5 times (0.66 plus 0.24 times far/5 clamped to 1): far 0 gives 3.3, far 5 gives
		// 4.5.
		Assert.Equal(5 * (0.66f + 0.24f * Mathf.Clamp01(far / 5)), Camera.main.orthographicSize, 2);
	}
}
