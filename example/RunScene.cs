/*
 * Builds every object of the run scene and wires the scripts' fields to each other, all in the
 * constructor, before any frame runs. Each new GameObject joins the engine's scene list in
 * creation order, and the stub's Frame gives scripts Awake, Start and Update in that list's order.
 * So the order of the blocks below is also the order of script calls within each frame. The
 * readonly fields keep the objects and scripts that Program drives and samples. Play is the host's
 * clock, turning seconds into a count of 1/60 s frames.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run scene as the play scene holds it, built from the real scripts with every field they
/// read set, as the engine would load it. Assets are blank placeholders.
/// </summary>
public class RunScene
{
	public readonly GameObject player, pocong, skills, score, controls, pauseBttn, pauseEvent, dieEvent;
	public readonly GameObject bgm, smoke, chara, lamp, hitFx, hitFxUp, autoLoad, coin, ground, background;
	public readonly GameObject sky, one, two, three;
	public readonly PlayerScript runner;
	public readonly Pocong chaser;
	public readonly Skills skill;
	public readonly CoinValue coins;
	public readonly AutoChangeMap map;
	public readonly CharSetOnPlay skin;
	public readonly DayNightState dayNight;

	public RunScene()
	{
		// The chaser starts at x -8, the same x as its safe marker. The danger and die markers lie
		// at -5 and -2, nearer the player at x 0, and madmanSpecialPos lies at -12, behind it.
		pocong = new GameObject("pocong") { tag = "die" };
		pocong.transform.position = new Vector3(-8, 0, 0);
		chaser = pocong.AddComponent<Pocong>();
		pocong.AddComponent<BoxCollider>();
		pocong.AddComponent<Animation>();
		chaser.safe = Place("safe", -8);
		chaser.danger = Place("danger", -5);
		chaser.die = Place("die", -2);
		chaser.madmanSpecialPos = Place("madmanSpecialPos", -12);

		score = new GameObject("Score");
		coins = score.AddComponent<CoinValue>();
		score.AddComponent<GUIText>();

		player = new GameObject("player") { tag = "Player" };
		runner = player.AddComponent<PlayerScript>();
		player.AddComponent<BoxCollider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		runner.jump = new Vector3(0, 300, 0);
		runner.pocong = pocong;
		runner.dontFly = new GameObject("dontFly");
		runner.Score = score;
		runner.Player = player;
		runner.coinSfx = new AudioClip { name = "coinSfx" };
		runner.dieSfx = new AudioClip { name = "dieSfx" };
		runner.hitSfx = new AudioClip { name = "hitSfx" };
		// Chained assignments put the same object in the script's field and in RunScene's, so
		// Program samples exactly what the script changes.
		runner.bgm = bgm = new GameObject("bgm");
		bgm.AddComponent<AudioSource>();
		runner.smoke = smoke = new GameObject("smoke");
		runner.chara = chara = new GameObject("chara");
		runner.lamp = lamp = new GameObject("lamp");
		runner.hit1 = new Sprite { name = "hit1" };
		runner.hit2 = new Sprite { name = "hit2" };
		runner.hit3 = new Sprite { name = "hit3" };
		runner.hitFx = hitFx = new GameObject("hitFx");
		hitFx.AddComponent<SpriteRenderer>();
		runner.hitFxUp = hitFxUp = new GameObject("hitFxUp");
		hitFxUp.AddComponent<SpriteRenderer>();
		runner.autoLoad = autoLoad = new GameObject("autoLoad");
		map = autoLoad.AddComponent<AutoChangeMap>();
		map.min = 120;
		map.max = 180;
		map.levelName1 = "Map1";
		map.levelName2 = "Map2";

		skin = player.AddComponent<CharSetOnPlay>();
		skin.skin = new GameObject("skin");
		skin.skin.AddComponent<Renderer>();
		skin.DefaultMat = new Material { name = "DefaultMat" };
		skin.ShamanMat = new Material { name = "ShamanMat" };
		skin.ThugMat = new Material { name = "ThugMat" };
		skin.MadmanMat = new Material { name = "MadmanMat" };
		skin.ThunderMat = new Material { name = "ThunderMat" };

		controls = new GameObject("cntrlBttn");
		controls.AddComponent<BttnCntrl>();
		runner.cntrlBttn = controls;
		runner.pauseBttn = pauseBttn = new GameObject("pauseBttn");
		// The pause panel script sits on the pause button's object and gets the player and the
		// control buttons; pauseEvent itself carries no script.
		var panel = pauseBttn.AddComponent<ak>();
		panel.player = player;
		panel.cntrlBttn = controls;
		runner.pauseEvent = pauseEvent = new GameObject("pauseEvent");

		runner.DieEvent = dieEvent = new GameObject("DieEvent");
		var yourScore = dieEvent.AddComponent<YourScore>();
		yourScore.score = score;
		// The death panel's Text sits on the panel's own object; it is the text Program prints at
		// the end.
		yourScore.yourScore = dieEvent.AddComponent<Text>();

		skills = new GameObject("Skills");
		skill = skills.AddComponent<Skills>();
		skills.AddComponent<AudioSource>();
		skill.soundFx = new AudioClip { name = "soundFx" };
		skill.pocong = pocong;
		skill.pocongVisuale = new GameObject("pocongVisuale");
		skill.pocongTie = new GameObject("pocongTie");
		skill.thunderFx = new GameObject("thunderFx");
		skill.cube = new GameObject("cube");
		skill.cube.AddComponent<pocongTriggered>().pocong = pocong;
		skill.disFx = new GameObject("disFx");
		skill.smokeFx = new GameObject("smokeFx");
		skill.sandalPos = Place("sandalPos", -12);
		skill.zeroPos = Place("zeroPos", -8);
		skill.runBttn = Button("runBttn");
		skill.dissapearBttn = Button("dissapearBttn");
		skill.magnetBttn = Button("magnetBttn");
		skill.runText = new GameObject("runText").AddComponent<Text>();
		skill.dissapearText = new GameObject("dissapearText").AddComponent<Text>();
		skill.magnetText = new GameObject("magnetText").AddComponent<Text>();
		skill.bttn2x = Button("bttn2x");
		skill.shamanBttn = Button("shamanBttn");
		skill.sandal = Button("sandal");
		skill.thunderBttn = Button("thunderBttn");
		// The obj fields are the Buttons' own objects, and the Images are added to those same
		// objects, so a button, its object and its image stay one thing.
		skill.bttn2xobj = skill.bttn2x.gameObject;
		skill.shamanBttnObj = skill.shamanBttn.gameObject;
		skill.sandalObj = skill.sandal.gameObject;
		skill.thunderObj = skill.thunderBttn.gameObject;
		skill.bttn2xImg = skill.bttn2xobj.AddComponent<Image>();
		skill.shamanBttnImg = skill.shamanBttnObj.AddComponent<Image>();
		skill.sandalImg = skill.sandalObj.AddComponent<Image>();
		skill.thunderImg = skill.thunderObj.AddComponent<Image>();

		sky = new GameObject("sky");
		dayNight = sky.AddComponent<DayNightState>();
		dayNight.sky = sky.AddComponent<SpriteRenderer>();
		dayNight.player = player;
		dayNight.daySky = new Sprite { name = "daySky" };
		dayNight.duskSky = new Sprite { name = "duskSky" };
		dayNight.nightSky = new Sprite { name = "nightSky" };
		dayNight.dayLight = Color.white;
		dayNight.duskLight = new Color(1, 0.6f, 0.3f);
		dayNight.nightLight = new Color(0.2f, 0.2f, 0.5f);
		dayNight.moon = new GameObject("moon");
		dayNight.sunStick = new GameObject("sunStick");
		dayNight.sun = new GameObject("sun").AddComponent<Light>();

		ground = new GameObject("ground");
		var groundMove = ground.AddComponent<MovingGround>();
		groundMove.chara = player;
		groundMove.begin = -20;
		groundMove.end = 20;
		ground.AddComponent<start>().ground = ground;
		background = new GameObject("background");
		var backgroundMove = background.AddComponent<bgMove>();
		backgroundMove.begin = -20;
		backgroundMove.end = 20;

		// The obstacle is built in full, then taken out of the scene by Engine.Asset, so it never
		// gets frames or shows up in Find. Instantiate copies it as Obstacle(Clone) and points
		// fields that refer to the original or its parts at the copy. chara refers to the player,
		// not to the original, so it is copied unchanged and every copy follows the same player.
		var obstacle = new GameObject("Obstacle") { tag = "obstacle" };
		obstacle.transform.position = new Vector3(15, 0, 0);
		obstacle.AddComponent<MovingObstacles>().chara = player;
		obstacle.AddComponent<BoxCollider>();
		Engine.Asset(obstacle);
		var spawner = new GameObject("spawner").AddComponent<GeneratingObstacles>();
		spawner.Obstacle = obstacle;
		spawner.min = 1;
		spawner.max = 3;

		// The coin is in the scene from the start, at x 10 ahead of the player and one unit up.
		coin = new GameObject("coin") { tag = "coin" };
		coin.transform.position = new Vector3(10, 1, 0);
		coin.AddComponent<CoinSystem>();
		coin.AddComponent<MovingCoins>().chara = player;
		coin.AddComponent<BoxCollider>();

		var countdown = new GameObject("countdown").AddComponent<Awake>();
		countdown.one = one = new GameObject("one");
		countdown.two = two = new GameObject("two");
		countdown.three = three = new GameObject("three");
		two.SetActive(false);
		three.SetActive(false);
	}

	/// <summary>
	/// Place makes an empty marker object, which stays in the scene, and hands back its transform,
	/// the type the scripts' position fields take.
	/// </summary>
	static Transform Place(string name, float x)
	{
		var place = new GameObject(name);
		place.transform.position = new Vector3(x, 0, 0);
		return place.transform;
	}

	static Button Button(string name) => new GameObject(name).AddComponent<Button>();

	/// <summary>Plays the given seconds in frames of 1/60 s.</summary>
	public static void Play(float seconds)
	{
		// Convert.ToInt32 rounds to the nearest whole number. A product that float error can leave
		// a hair under a whole number, as 2.6f * 60 can, still gives 156 frames, and zero or
		// negative seconds give none.
		for (int i = System.Convert.ToInt32(seconds * 60); i > 0; i--)
			Engine.Frame(1 / 60f);
	}
}
