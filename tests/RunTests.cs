/*
 * Exercises a runner game's scene on a simulated engine, one behaviour per test. The base
 * constructor resets the engine and saved prefs, then this constructor builds a fresh RunScene and
 * runs it for 0.1 s before any test step. Each test then drives input through button handlers,
 * Escape or Engine.Trigger and advances time with Frame (one 1/60 s step) or Play. It then checks
 * object activity, animations, colliders, Time.timeScale and PlayerPrefs. A few tests call
 * Engine.Reset to drop this scene and build only the objects they need.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The run, in the example's run scene.</summary>
public class RunTests : SceneTest
{
	/// <summary>
	/// Holds the scene's objects. xUnit makes a new instance per test, so no test sees another's
	/// scene.
	/// </summary>
	readonly RunScene s;
	readonly Animation animation;

	public RunTests()
	{
		s = new RunScene();
		animation = s.player.GetComponent<Animation>();
		Play(0.1f);
	}

	/// <summary>
	/// Escape stays held across one frame so the press is seen, then it is released so a second
	/// call counts as a new press, which the toggle test needs.
	/// </summary>
	static void Escape()
	{
		Engine.Press(KeyCode.Escape);
		Frame();
		Engine.Release(KeyCode.Escape);
	}

	/// <summary>
	/// Plain Euclidean length of the difference; for example, a gap of (3, 4, 0) gives 5. Tests
	/// only compare results, before against after.
	/// </summary>
	static float Distance(GameObject a, Transform b)
	{
		var d = a.transform.position - b.position;
		return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	/// <summary>
	/// Name and tag are both set, so later checks can Find the object by the tag text; the
	/// BoxCollider lets it take part in Engine.Trigger.
	/// </summary>
	static GameObject Touching(string tag)
	{
		var other = new GameObject(tag) { tag = tag };
		other.AddComponent<BoxCollider>();
		return other;
	}

	[Fact]
	public void JumpGivesTheForceAndPlaysJumpForItsTime()
	{
		var body = s.player.GetComponent<Rigidbody>();
		// A falling velocity is set first, so equality with jump shows the velocity was replaced
		// rather than added to.
		body.velocity = new Vector3(0, -4, 0);
		s.controls.GetComponent<BttnCntrl>().onJump();
		Frame();
		Assert.True(s.runner._isJump);
		Assert.Equal(s.runner.jump, body.velocity);
		Assert.True(animation.IsPlaying("jump"));
		Play(1.45f);
		Assert.False(s.runner._isJump);
		Assert.True(animation.IsPlaying("run"));
	}

	[Fact]
	public void JumpPressedWhileSlidingWaitsForTheSlideToEnd()
	{
		var buttons = s.controls.GetComponent<BttnCntrl>();
		buttons.onSlide();
		Frame();
		buttons.onJump();
		// The jump is pressed one frame into the slide. It is still pending 1.2 s later but has
		// started by 1.4 s, which puts the slide's end between the two.
		Play(1.2f);
		Assert.False(s.runner._isJump);
		Play(0.2f);
		Assert.True(s.runner._isJump);
	}

	[Fact]
	public void SlideLowersTheColliderThenStandsUp()
	{
		var box = s.player.GetComponent<BoxCollider>();
		s.controls.GetComponent<BttnCntrl>().onSlide();
		Frame();
		// These are the sliding collider's centre and height; the standing values 0.059 and
		// -0.0007 come back after 1.35 s.
		Assert.Equal(-0.022f, box.center.y);
		Assert.Equal(0.01444121f, box.size.y);
		Assert.True(animation.IsPlaying("slide"));
		Assert.Equal(0.5f, animation["slide"].speed);
		Play(1.35f);
		Assert.False(s.runner._isSlide);
		Assert.Equal(-0.0007f, box.center.y);
		Assert.Equal(0.059f, box.size.y);
	}

	[Fact]
	public void SlidePressedWhilePausedIsDropped()
	{
		var panel = s.pauseBttn.GetComponent<ak>();
		panel.Pause();
		s.controls.GetComponent<BttnCntrl>().onSlide();
		Frame();
		panel.Resume();
		Frame();
		Assert.False(s.runner._isSlide);
		// The standing height shows the slide was not queued up and played after Resume.
		Assert.Equal(0.059f, s.player.GetComponent<BoxCollider>().size.y);
	}

	[Fact]
	public void EscapeAndThePauseButtonsPauseAndResume()
	{
		Escape();
		Assert.Equal(0, Time.timeScale);
		Assert.True(s.pauseEvent.activeSelf);
		Assert.False(s.pauseBttn.activeSelf);
		Escape();
		Assert.Equal(1, Time.timeScale);
		Assert.False(s.pauseEvent.activeSelf);
		Assert.True(s.pauseBttn.activeSelf);

		var panel = s.pauseBttn.GetComponent<ak>();
		panel.Pause();
		Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.False(s.controls.activeSelf);
		panel.Resume();
		Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(s.controls.activeSelf);

		// The hint stays active until an Escape press. The key is left down here; the next test's
		// reset clears it.
		var hint = new GameObject("hint");
		hint.AddComponent<disable>();
		Frame();
		Assert.True(hint.activeSelf);
		Engine.Press(KeyCode.Escape);
		Frame();
		Assert.False(hint.activeSelf);
	}

	[Fact]
	public void ObstaclesHitThePlayerAndBringTheChaserCloser()
	{
		Engine.Trigger(Touching("obstacle"), s.player);
		Frame();
		Assert.Same(s.runner.hitSfx, s.player.GetComponent<AudioSource>().lastPlayed);
		Assert.True(s.hitFx.activeSelf);
		Assert.Contains(s.hitFx.GetComponent<SpriteRenderer>().sprite, new[] { s.runner.hit1, s.runner.hit2, s.runner.hit3 });
		Play(0.15f);
		Assert.False(s.hitFx.activeSelf);
		// Each hit here moves the chaser's state up by one: 1 after the obstacle and 2 after the
		// obstacleUp.
		Assert.Equal(1, s.chaser.state);
		Assert.True(animation.IsPlaying("hit"));
		Play(0.9f);
		Assert.False(s.runner._isHit);

		Engine.Trigger(Touching("obstacleUp"), s.player);
		Frame();
		Assert.True(s.hitFxUp.activeSelf);
		Play(0.15f);
		Assert.False(s.hitFxUp.activeSelf);
		Assert.Equal(2, s.chaser.state);
	}

	[Fact]
	public void HitsShowEachOfTheThreeSprites()
	{
		var obstacle = Touching("obstacle");
		var seen = new System.Collections.Generic.HashSet<Sprite>();
		// The sprite is chosen among three per hit. After 60 hits the chance of one never
		// appearing is about 3·(2/3)^60, close to zero.
		for (int i = 0; i < 60; i++)
		{
			Engine.Trigger(obstacle, s.player);
			Frame();
			seen.Add(s.hitFx.GetComponent<SpriteRenderer>().sprite);
		}
		Assert.Equal(3, seen.Count);
	}

	[Fact]
	public void TheChaserEasesTowardTheTargetOfItsState()
	{
		// The states run in this order, each starting where the last left the chaser. States 2 and
		// 3 share the die target.
		foreach (var (state, target) in new[] { (1, s.chaser.danger), (2, s.chaser.die), (3, s.chaser.die), (0, s.chaser.safe) })
		{
			s.chaser.state = state;
			var before = Distance(s.pocong, target);
			Play(0.5f);
			Assert.True(Distance(s.pocong, target) < before, $"state {state}");
		}
		// Unlike the other states, state 4 places the chaser at madmanSpecialPos within one frame
		// instead of easing.
		s.chaser.state = 4;
		Frame();
		Assert.Equal(s.chaser.madmanSpecialPos.position, s.pocong.transform.position);

		// The thunder cube sends the chaser back when its die collider enters.
		Engine.Trigger(s.skill.cube, s.pocong);
		Assert.Equal(0, s.chaser.state);
	}

	[Fact]
	public void TheChaserCatchingThePlayerEndsTheRun()
	{
		// Three coins give the exact end text checked below.
		s.coins.value = 3;
		Engine.Trigger(s.pocong, s.player);
		Frame();
		// willChange is set after the catch and found cleared, and setting it again at the end
		// loads no level, so a finished run blocks the map change.
		s.map.willChange = true;
		Frame();
		Assert.Same(s.runner.dieSfx, s.player.GetComponent<AudioSource>().lastPlayed);
		Assert.False(s.bgm.GetComponent<AudioSource>().enabled);
		Assert.True(s.smoke.activeSelf);
		Assert.False(s.chara.activeSelf);
		Assert.False(s.lamp.activeSelf);
		Assert.False(s.map.willChange);
		// The die panel shows between 0.85 s and 1.0 s after these frames.
		Play(0.85f);
		Assert.False(s.dieEvent.activeSelf);
		Play(0.15f);
		Assert.True(s.dieEvent.activeSelf);
		Assert.False(s.controls.activeSelf);
		Assert.False(s.pauseBttn.activeSelf);
		Assert.Null(s.player.GetComponent<PlayerScript>());
		Assert.Equal("You got 3 Coins", s.dieEvent.GetComponent<Text>().text);
		s.dayNight.Update();
		Assert.False(s.dayNight.sunStick.activeSelf);
		s.map.willChange = true;
		Frame();
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void ThePlayerCollectsCoinsIntoTheScoreAndTheSavedTotal()
	{
		// The saved total starts at 10: one coin makes 11, then a doubled coin adds 2 to make 13.
		// The score goes from 1 to 3.
		PlayerPrefs.SetInt("Storage", 10);
		// The second coin is cloned before the first is collected and destroyed.
		var second = (GameObject)UnityEngine.Object.Instantiate(s.coin);
		Engine.Trigger(s.coin, s.player);
		Frame();
		Assert.Equal(1, s.coins.value);
		Assert.Equal(11, PlayerPrefs.GetInt("Storage"));
		Assert.Equal("1", s.score.GetComponent<GUIText>().text);
		Assert.Null(GameObject.Find("coin"));
		Assert.Same(s.runner.coinSfx, s.player.GetComponent<AudioSource>().lastPlayed);

		s.skill.doubleCoin = true;
		Frame();
		// No Frame follows, so the count and total change inside the trigger itself.
		Engine.Trigger(second, s.player);
		Assert.Equal(3, s.coins.value);
		Assert.Equal(13, PlayerPrefs.GetInt("Storage"));
	}

	[Fact]
	public void ACoinMetBySomethingElseCountsNothing()
	{
		Engine.Trigger(s.coin, Touching("obstacle"));
		Frame();
		Assert.Equal(0, s.coins.value);
		Assert.Equal(0, PlayerPrefs.GetInt("Storage"));
		Assert.NotNull(GameObject.Find("coin"));
	}

	[Fact]
	public void CoinsScrollOrFlyToThePlayerAndExpire()
	{
		// The coin scrolls left 5 units per second, checked to one decimal place.
		var x = s.coin.transform.position.x;
		Play(1);
		Assert.Equal(x - 5, s.coin.transform.position.x, 1);

		var follower = new GameObject("follower");
		follower.transform.position = new Vector3(5, 5, 0);
		follower.AddComponent<CoinFollowPlayer>();
		Play(0.5f);
		// Without the magnet a follower does not move.
		Assert.Equal(new Vector3(5, 5, 0), follower.transform.position);

		s.skill.magnet = true;
		var coinAway = Distance(s.coin, s.player.transform);
		var followerAway = Distance(follower, s.player.transform);
		Play(0.5f);
		Assert.True(Distance(s.coin, s.player.transform) < coinAway);
		Assert.True(Distance(follower, s.player.transform) < followerAway);

		// By now the coin has existed for 8.5 s of this test's play and is gone.
		Play(6.5f);
		Assert.Null(GameObject.Find("coin"));
	}

	[Fact]
	public void SpawnersInstantiateTheirObstacle()
	{
		// Drops the constructor's scene, so only this spawner's objects can match the names below.
		Engine.Reset();
		var spawner = new GameObject("spawner");
		spawner.transform.position = new Vector3(12, 0, 3);
		var fixedOne = spawner.AddComponent<GeneratingObstacles>();
		fixedOne.Obstacle = new GameObject("Obstacle");
		fixedOne.Obstacle.transform.position = new Vector3(15, 0, 0);
		Engine.Asset(fixedOne.Obstacle);
		var movable = spawner.AddComponent<GeneratingMovableObstacles>();
		movable.Obstacle = new GameObject("Movable");
		Engine.Asset(movable.Obstacle);
		// With a minimum of 1, the first clones appear just after 1 s.
		fixedOne.min = movable.min = 1;
		fixedOne.max = movable.max = 2;
		movable.minHeight = 1;
		movable.maxHeight = 3;
		Assert.Null(GameObject.Find("Obstacle(Clone)"));
		Play(1.05f);
		// The fixed obstacle keeps its template's position. The movable one takes the spawner's x
		// and z, with y drawn from minHeight to maxHeight.
		Assert.Equal(new Vector3(15, 0, 0), GameObject.Find("Obstacle(Clone)").transform.position);
		var placed = GameObject.Find("Movable(Clone)").transform.position;
		Assert.Equal((12f, 3f), (placed.x, placed.z));
		Assert.InRange(placed.y, 1, 3);
	}

	[Fact]
	public void ObstaclesScrollUntilADestroyerOrTimeEndsThem()
	{
		Engine.Reset();
		var rock = Touching("rock");
		rock.AddComponent<MovingObstacles>();
		var stone = (GameObject)UnityEngine.Object.Instantiate(rock);
		// MovingObstacles scrolls left 5 units per second, from x 0 to -5.
		Play(1);
		Assert.Equal(-5, rock.transform.position.x, 1);

		Engine.Trigger(rock, Touching("destroyer"));
		Frame();
		Assert.Null(GameObject.Find("rock"));

		var wall = new GameObject("wall");
		wall.AddComponent<Destroyer>();
		var litter = Touching("litter");
		// A Destroyer removes whatever enters it, whatever its tag.
		Engine.Trigger(wall, litter);
		var fx = new GameObject("fx");
		fx.AddComponent<destroyWithTime>();
		Frame();
		Assert.Null(GameObject.Find("litter"));

		// fx lives about 10 s (9.92 s still there, 10.12 s gone). The cloned stone lives about 30
		// s (29.93 s against 30.13 s).
		Play(9.9f);
		Assert.NotNull(GameObject.Find("fx"));
		Play(0.2f);
		Assert.Null(GameObject.Find("fx"));
		Play(18.8f);
		Assert.NotNull(GameObject.Find("rock(Clone)"));
		Play(0.2f);
		Assert.Null(GameObject.Find("rock(Clone)"));
	}

	[Fact]
	public void AnotherTriggerLeavesAnObstacle()
	{
		var rock = Touching("rock");
		rock.AddComponent<MovingObstacles>();
		// Meeting the player, rather than a destroyer, leaves the rock in place.
		Engine.Trigger(rock, s.player);
		Frame();
		Assert.NotNull(GameObject.Find("rock"));
	}

	[Fact]
	public void GroundAndBackgroundScrollAndLoop()
	{
		// A second scene is built so the ground can be placed at x 3 before it first runs; that
		// start x is saved as groundx.
		Engine.Reset();
		var scene = new RunScene();
		scene.ground.transform.position = new Vector3(3, 0, 0);
		Play(1);
		Assert.Equal(3, PlayerPrefs.GetFloat("groundx"));
		Assert.Equal(-2, scene.ground.transform.position.x, 1);
		Assert.Equal(-5, scene.background.transform.position.x, 1);
		// Steady scrolling alone would put the ground at -22 and the background at -25. Both end
		// 40 units further along x, so each has looped back.
		Play(4);
		Assert.Equal(18, scene.ground.transform.position.x, 0);
		Assert.Equal(15, scene.background.transform.position.x, 0);
	}

	[Fact]
	public void TheSkyFollowsTheLocalHour()
	{
		// The expected sky from the local hour: 19 to 5 is night with the moon and sunStick shown,
		// 6 to 16 is day, and 17 to 18 is dusk.
		var hour = DateTime.Now.Hour;
		var (sky, light, moon) = hour >= 19 || hour <= 5 ? (s.dayNight.nightSky, s.dayNight.nightLight, true)
			: hour <= 16 ? (s.dayNight.daySky, s.dayNight.dayLight, false)
			: (s.dayNight.duskSky, s.dayNight.duskLight, false);
		Frame();
		Assert.Same(sky, s.dayNight.sky.sprite);
		Assert.Equal(light, s.dayNight.sun.color);
		Assert.Equal(moon, s.dayNight.moon.activeSelf);
		Assert.Equal(moon, s.dayNight.sunStick.activeSelf);
	}

	[Fact]
	public void SkillButtonsSpendAChargeEach()
	{
		// Charges live in PlayerPrefs and are read on the next frame; the run label shows 2.
		PlayerPrefs.SetInt("runValue", 2);
		PlayerPrefs.SetInt("dissapearValue", 1);
		PlayerPrefs.SetInt("magnetValue", 1);
		Frame();
		Assert.Equal("2", s.skill.runText.text);
		Assert.True(s.skill.magnetBttn.enabled);

		// Running faster spends one charge and sends the chaser from state 2 back to 0.
		s.chaser.state = 2;
		s.skill.RunFaster();
		Assert.Equal(1, PlayerPrefs.GetInt("runValue"));
		Assert.Equal(0, s.chaser.state);
		Assert.Same(s.skill.soundFx, s.skills.GetComponent<AudioSource>().lastPlayed);

		var collider = s.pocong.GetComponent<BoxCollider>();
		// Within 0.6 s the charge is spent and the chaser's collider and visual are off. Both
		// return by 5.6 s.
		s.skill.onDissapear();
		Play(0.6f);
		Assert.Equal(0, PlayerPrefs.GetInt("dissapearValue"));
		Assert.False(collider.enabled);
		Assert.False(s.skill.pocongVisuale.activeSelf);
		Play(5);
		Assert.True(collider.enabled);
		Assert.True(s.skill.pocongVisuale.activeSelf);

		// The magnet lasts about 10 s: on at 9.9 s, off at 10.1 s.
		s.skill.onMagnet();
		Assert.True(s.skill.magnet);
		Play(9.9f);
		Assert.True(s.skill.magnet);
		Play(0.2f);
		Assert.False(s.skill.magnet);
	}

	[Fact]
	public void SkillButtonsAtNoChargesAreOff()
	{
		// Prefs were reset, so every charge reads as 0 and each button is off.
		Frame();
		Assert.False(s.skill.runBttn.enabled);
		Assert.False(s.skill.dissapearBttn.enabled);
		Assert.False(s.skill.magnetBttn.enabled);
	}

	[Fact]
	public void TheChosenCharactersSkillRunsAndLocksAllFour()
	{
		var objects = new[] { s.skill.shamanBttnObj, s.skill.bttn2xobj, s.skill.sandalObj, s.skill.thunderObj };
		// characterValue 1 to 4 shows only the matching one of the four objects; 0 shows none. The
		// loop leaves 4 set.
		for (int character = 0; character <= 4; character++)
		{
			PlayerPrefs.SetInt("characterValue", character);
			Frame();
			for (int i = 0; i < 4; i++)
				Assert.Equal(i + 1 == character, objects[i].activeSelf);
		}
		var buttons = new[] { s.skill.shamanBttn, s.skill.bttn2x, s.skill.sandal, s.skill.thunderBttn };
		Assert.All(buttons, b => Assert.True(b.enabled));

		// Shaman turns off the chaser's collider and locks all four buttons red. The collider
		// returns by 5.3 s, and the buttons unlock between 45.1 s and 45.3 s.
		s.skill.onShaman();
		Play(0.3f);
		Assert.False(s.pocong.GetComponent<BoxCollider>().enabled);
		Assert.All(buttons, b => Assert.False(b.enabled));
		Assert.All(buttons, b => Assert.Equal(Color.red, b.GetComponent<Image>().color));
		Play(5);
		Assert.True(s.pocong.GetComponent<BoxCollider>().enabled);
		Play(39.8f);
		Assert.False(s.skill.shamanBttn.enabled);
		Play(0.2f);
		Assert.All(buttons, b => Assert.True(b.enabled));

		// The double-coin state lasts under 10.1 s.
		s.skill.onThug();
		Assert.True(s.skill.doubleCoin);
		Play(10.1f);
		Assert.False(s.skill.doubleCoin);

		// Sandal puts the chaser in state 4 at the special position; it is back at 0 within 12.3
		// s.
		s.skill.onSandal();
		Play(0.3f);
		Assert.Equal(4, s.chaser.state);
		Assert.Equal(s.chaser.madmanSpecialPos.position, s.pocong.transform.position);
		Play(12);
		Assert.Equal(0, s.chaser.state);

		// The thunder cube is active for under 10.1 s.
		s.skill.onThunder();
		Assert.True(s.skill.thunderFx.activeSelf);
		Assert.True(s.skill.cube.activeSelf);
		Play(10.1f);
		Assert.False(s.skill.cube.activeSelf);
	}

	[Fact]
	public void TheSkinWearsTheChosenCharacter()
	{
		// Character 2 wears ThugMat.
		PlayerPrefs.SetInt("characterValue", 2);
		Frame();
		Assert.Same(s.skin.ThugMat, s.skin.skin.GetComponent<Renderer>().material);
	}

	[Fact]
	public void TheCountdownPausesTheGameForThreeSeconds()
	{
		// The countdown stops time at scale 0 yet still steps through one, two and three, one
		// second each, then sets the scale back to 1.
		Engine.Reset();
		var countdown = new GameObject("countdown").AddComponent<Awake>();
		countdown.one = new GameObject("one");
		countdown.two = new GameObject("two");
		countdown.three = new GameObject("three");
		Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(countdown.one.activeSelf);
		Play(1);
		Assert.False(countdown.one.activeSelf);
		Assert.True(countdown.two.activeSelf);
		Play(1);
		Assert.True(countdown.three.activeSelf);
		Play(1);
		Assert.False(countdown.three.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheMapChangesAfterItsTimeOrGoesBackToTheMenu()
	{
		Engine.Reset();
		var map = new GameObject("autoLoad").AddComponent<AutoChangeMap>();
		// min and max of 1 force the change at about 1 s. levelID picks the map: 7 saves Map2, 5
		// saves Map1. The Loading scene opens between 0.9 s and 1.1 s.
		map.min = map.max = 1;
		map.levelName1 = "Map1";
		map.levelName2 = "Map2";
		Frame();
		Assert.InRange(map.levelID, 1, 9);
		map.levelID = 7;
		Frame();
		Assert.Equal("Map2", PlayerPrefs.GetString("Level"));
		map.levelID = 5;
		Play(0.9f);
		Assert.Equal("Map1", PlayerPrefs.GetString("Level"));
		Assert.Equal("", Application.loadedLevelName);
		Play(0.2f);
		Assert.Equal("Loading", Application.loadedLevelName);

		Engine.Reset();
		map = new GameObject("autoLoad").AddComponent<AutoChangeMap>();
		// With 60 s the timer cannot fire during this check, so only BTM can cause the MainMenu
		// load.
		map.min = map.max = 60;
		Frame();
		// The button's press comes after the map's Update in that frame.
		map.InvokeRepeating("BTM", 0, 1);
		Frame();
		Assert.Equal("MainMenu", PlayerPrefs.GetString("Level"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}
}
