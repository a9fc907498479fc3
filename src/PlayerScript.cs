/*
 * Controls the runner character. Update reads the jumpPressed and slidePressed flags, starts the
 * jumpF and slideF coroutines, picks the animation and handles pausing with Escape. Trigger
 * contacts start Hit, HitUp or Die, or play the coin sound. The coroutines set _isJump, _isSlide,
 * _isHit and _isDie and clear them after a timed wait, and Update gates new actions on these
 * flags. Each hit also advances the state on the Pocong component.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerScript : MonoBehaviour
{
	public Vector3 jump;

	public bool _isJump;

	public bool _isSlide;

	public bool _isHit;

	public GameObject pocong;

	public bool _isDie;

	public bool _isPaused;

	public GameObject dontFly;

	public GameObject Score;

	public AudioClip coinSfx;

	public AudioClip dieSfx;

	public AudioClip hitSfx;

	public GameObject bgm;

	public GameObject Player;

	public GameObject DieEvent;

	public GameObject pauseEvent;

	public bool jumpPressed;

	public bool slidePressed;

	public GameObject smoke;

	public GameObject chara;

	public GameObject lamp;

	public GameObject pauseBttn;

	public GameObject cntrlBttn;

	public Sprite hit1;

	public Sprite hit2;

	public Sprite hit3;

	public GameObject hitFx;

	public GameObject hitFxUp;

	/// <summary>
	/// Hit and HitUp set this to 1, 2 or 3, and Update maps it to hit1 to hit3; it starts at 0,
	/// which matches no sprite, so the effect keeps its current sprite.
	/// </summary>
	private int hitState;

	public GameObject autoLoad;
	
	private void Start()
	{
		this.hitFxUp.SetActive(false);
		this.hitFx.SetActive(false);
		this.smoke.SetActive(false);
		this.pauseEvent.SetActive(false);
		this.DieEvent.SetActive(false);
		this._isDie = false;
		this.dontFly.SetActive(false);
		// Gives the standing shape that slideF also restores: height 0.059 around y -0.0007,
		// spanning about -0.0302 to 0.0288 in local units.
		Vector3 center = ((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).center;
		center.y = -0.0007f;
		((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).center = center;
		Vector3 size = ((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).size;
		size.y = 0.059f;
		((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).size = size;
	}
	
	private void Update()
	{
		this.GetComponent<Animation>()["run"].speed = 2f;
		SpriteRenderer spriteRenderer = (SpriteRenderer)this.hitFx.GetComponent(typeof(SpriteRenderer));
		if (this.hitState == 1)
		{
			spriteRenderer.sprite = this.hit1;
		}
		if (this.hitState == 2)
		{
			spriteRenderer.sprite = this.hit2;
		}
		if (this.hitState == 3)
		{
			spriteRenderer.sprite = this.hit3;
		}
		// A jump starts only from the plain running state; jumpF sets _isJump before its first
		// yield, so the next frame does not start a second jump.
		if (!this._isJump && !this._isSlide && !this._isDie && !this._isHit)
		{
			this.GetComponent<Animation>().CrossFade("run");
			if (this.jumpPressed)
			{
				base.StartCoroutine(this.jumpF());
			}
			else
			{
				this.jumpPressed = false;
			}
		}
		if (this._isJump)
		{
			this.GetComponent<Animation>().Play("jump");
		}
		// Only an ongoing jump or slide, or pause, blocks a slide here; _isHit and _isDie are not
		// checked.
		if (!this._isJump && !this._isSlide)
		{
			if (this.slidePressed && !this._isPaused)
			{
				base.StartCoroutine(this.slideF());
			}
			else
			{
				this.slidePressed = false;
			}
		}
		if (this._isSlide && !this._isDie)
		{
			this.GetComponent<Animation>().Play("slide");
			this.GetComponent<Animation>()["slide"].speed = 0.5f;
		}
		// This runs every frame from death until Die destroys this component one second later.
		if (this._isDie)
		{
			((AudioSource)this.bgm.GetComponent(typeof(AudioSource))).enabled = false;
			this.smoke.SetActive(true);
			this.chara.SetActive(false);
			this.lamp.SetActive(false);
			((AutoChangeMap)this.autoLoad.GetComponent(typeof(AutoChangeMap))).willChange = false;
		}
		if (!this._isDie)
		{
			// Escape flips the flag and the two blocks below apply it every frame; with timeScale
			// 0, the WaitForSeconds timers in running coroutines stand still too.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				this._isPaused = !this._isPaused;
			}
			if (this._isPaused)
			{
				Time.timeScale = 0f;
				this.pauseEvent.SetActive(true);
				this._isPaused = true;
				this.pauseBttn.SetActive(false);
			}
			if (!this._isPaused)
			{
				Time.timeScale = 1f;
				this.pauseEvent.SetActive(false);
				this._isPaused = false;
				this.pauseBttn.SetActive(true);
			}
		}
		if (this._isHit)
		{
			this.GetComponent<Animation>().CrossFade("hit");
			this.GetComponent<Animation>()["hit"].speed = 2f;
		}
	}
	
	private IEnumerator slideF()
	{
		this._isSlide = true;
		// Shrinks the collider to about 0.0144 high around -0.022, spanning about -0.0292 to
		// -0.0148, so the bottom stays near the standing -0.0302 while the top drops from 0.0288.
		Vector3 center = ((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).center;
		center.y = -0.022f;
		((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).center = center;
		Vector3 size = ((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).size;
		size.y = 0.01444121f;
		((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).size = size;
		yield return new WaitForSeconds(1.3f);
		this._isSlide = false;
		Vector3 center2 = ((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).center;
		center2.y = -0.0007f;
		((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).center = center2;
		Vector3 size2 = ((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).size;
		size2.y = 0.059f;
		((BoxCollider)this.gameObject.GetComponent(typeof(BoxCollider))).size = size2;
		// Update leaves the flag alone while _isSlide is true, so this clears any press made
		// during the slide.
		this.slidePressed = false;
	}
	
	private IEnumerator jumpF()
	{
		// Zeroing the velocity first makes every jump start from rest, whether the body was
		// falling or not.
		this.GetComponent<Rigidbody>().velocity = Vector3.zero;
		this.GetComponent<Rigidbody>().AddForce(this.jump);
		this._isJump = true;
		yield return new WaitForSeconds(1.4f);
		this._isJump = false;
		this.jumpPressed = false;
	}
	
	private IEnumerator Die()
	{
		this.GetComponent<AudioSource>().PlayOneShot(this.dieSfx);
		this._isDie = true;
		yield return new WaitForSeconds(1f);
		this.DieEvent.SetActive(true);
		this.cntrlBttn.SetActive(false);
		this.pauseBttn.SetActive(false);
		// Only this component is destroyed; the GameObject stays, and input and pause handling
		// stop with it. The map changer is turned off first, as nothing holds its change back after.
		((AutoChangeMap)this.autoLoad.GetComponent(typeof(AutoChangeMap))).enabled = false;
		UnityEngine.Object.Destroy(this);
	}
	
	private IEnumerator Hit()
	{
		this.GetComponent<AudioSource>().PlayOneShot(this.hitSfx);
		this.hitFx.SetActive(true);
		// Random.Range with ints excludes the upper bound, giving 1, 2 or 3.
		this.hitState = UnityEngine.Random.Range(1, 4);
		yield return new WaitForSeconds(0.1f);
		this.hitFx.SetActive(false);
		((Pocong)this.pocong.GetComponent(typeof(Pocong))).state++;
		// For 0.9 s this blocks new jumps and the run crossfade, and Update plays "hit" instead.
		this._isHit = true;
		yield return new WaitForSeconds(0.9f);
		this._isHit = false;
	}
	
	private IEnumerator HitUp()
	{
		this.GetComponent<AudioSource>().PlayOneShot(this.hitSfx);
		this.hitFxUp.SetActive(true);
		this.hitState = UnityEngine.Random.Range(1, 4);
		yield return new WaitForSeconds(0.1f);
		this.hitFxUp.SetActive(false);
		((Pocong)this.pocong.GetComponent(typeof(Pocong))).state++;
		this._isHit = true;
		yield return new WaitForSeconds(0.9f);
		this._isHit = false;
	}
	
	private void OnTriggerEnter(Collider collider)
	{
		// The tags are tested separately, but a collider has one tag, so at most one branch runs
		// per contact.
		if (collider.gameObject.tag == "obstacle")
		{
			base.StartCoroutine(this.Hit());
		}
		if (collider.gameObject.tag == "obstacleUp")
		{
			base.StartCoroutine(this.HitUp());
		}
		if (collider.gameObject.tag == "coin")
		{
			this.GetComponent<AudioSource>().PlayOneShot(this.coinSfx);
		}
		if (collider.gameObject.tag == "die")
		{
			base.StartCoroutine(this.Die());
		}
	}
	
	public PlayerScript()
	{
		// This is the force jumpF passes to AddForce; at zero it gives no lift, so a value has to
		// be set elsewhere, such as in the inspector.
		this.jump = new Vector3(0f, 0f, 0f);
	}
}
