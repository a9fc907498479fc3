/*
 * Plays one run on a single RunScene: each step stands in for a player or the physics engine by
 * calling a script's handler, pressing Escape or raising a trigger, then steps frames and prints a
 * sample of the state. The steps share the scene, the engine clock and PlayerPrefs, so each sample
 * reads what the earlier steps left behind.
 */
using UnityEngine;

/// <summary>
/// Does the host's part: builds the run scene, plays a short run in frames of 1/60 s, sending input
/// and triggers as a player and the physics engine would, and prints what the scripts changed.
/// </summary>
static class Program
{
	static void Main()
	{
		// A player who bought one magnet charge in the skill shop.
		PlayerPrefs.SetInt("magnetValue", 1);
		var s = new RunScene();

		RunScene.Play(0.5f);
		Say("countdown", $"one {s.one.activeSelf}, two {s.two.activeSelf}, three {s.three.activeSelf}");
		RunScene.Play(2.6f);
		Say("countdown over", $"one {s.one.activeSelf}, two {s.two.activeSelf}, three {s.three.activeSelf}, time scale {Time.timeScale}");

		var buttons = s.controls.GetComponent<BttnCntrl>();
		buttons.onJump();
		RunScene.Play(0.1f);
		Say("jump", $"jumping {s.runner._isJump}, velocity {s.player.GetComponent<Rigidbody>().velocity}, playing jump {s.player.GetComponent<Animation>().IsPlaying("jump")}");
		RunScene.Play(1.4f);
		Say("landed", $"jumping {s.runner._isJump}, playing run {s.player.GetComponent<Animation>().IsPlaying("run")}");

		buttons.onSlide();
		RunScene.Play(0.1f);
		var box = s.player.GetComponent<BoxCollider>();
		Say("slide", $"sliding {s.runner._isSlide}, collider center.y {box.center.y}, size.y {box.size.y}");
		RunScene.Play(1.3f);
		Say("slide over", $"sliding {s.runner._isSlide}, collider center.y {box.center.y}, size.y {box.size.y}");

		foreach (var what in new[] { "pause", "resume" })
		{
			// Press marks the key both held and down, and Frame clears the down set at its end, so
			// GetKeyDown sees the key in this one frame only; the frame after the release reads it
			// as not held.
			Engine.Press(KeyCode.Escape);
			Engine.Frame(1 / 60f);
			Engine.Release(KeyCode.Escape);
			Engine.Frame(1 / 60f);
			Say(what, $"time scale {Time.timeScale}, pause panel {s.pauseEvent.activeSelf}, pause button {s.pauseBttn.activeSelf}");
		}

		s.skill.onMagnet();
		RunScene.Play(0.1f);
		Say("magnet", $"magnet {s.skill.magnet}, charges left {PlayerPrefs.GetInt("magnetValue")}");

		Engine.Trigger(s.coin, s.player);
		RunScene.Play(0.1f);
		Say("coin", $"coins {s.coins.value} ({s.score.GetComponent<GUIText>().text}), saved total {PlayerPrefs.GetInt("Storage")}, coin left {GameObject.Find("coin") != null}");

		// The prefab left the scene through Engine.Asset, so Find can only return a spawned copy,
		// named with the (Clone) suffix that Instantiate adds, or null if none is active.
		var obstacle = GameObject.Find("Obstacle(Clone)");
		Engine.Trigger(obstacle, s.player);
		Engine.Frame(1 / 60f);
		Say("obstacle", $"hit sound {s.player.GetComponent<AudioSource>().lastPlayed.name}, hitFx {s.hitFx.activeSelf} with {s.hitFx.GetComponent<SpriteRenderer>().sprite.name}");
		RunScene.Play(0.2f);
		Say("hit", $"hitFx {s.hitFx.activeSelf}, chaser state {s.chaser.state}, playing hit {s.player.GetComponent<Animation>().IsPlaying("hit")}");

		Engine.Trigger(s.pocong, s.player);
		RunScene.Play(0.1f);
		Say("caught", $"dying {s.runner._isDie}, bgm {s.bgm.GetComponent<AudioSource>().enabled}, smoke {s.smoke.activeSelf}, chara {s.chara.activeSelf}, map change {s.map.willChange}");
		// DieEvent is created active, so this waits only if a script has turned it off. One more
		// frame then lets its scripts run, since the stub's Frame skips inactive objects.
		while (!s.dieEvent.activeSelf)
			Engine.Frame(1 / 60f);
		Engine.Frame(1 / 60f);
		Say("death panel", $"{s.dieEvent.GetComponent<UnityEngine.UI.Text>().text}; controls {s.controls.activeSelf}, pause button {s.pauseBttn.activeSelf}, player script {s.player.GetComponent<PlayerScript>() != null}");
	}

	static void Say(string step, string what) => System.Console.WriteLine($"{step,-15} {what}");
}
