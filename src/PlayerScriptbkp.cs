/*
 * Controls a running player. Update picks the run, jump, slide or die animation from three state
 * flags, and starts the jumpF or slideF coroutine when the public jumpPressed or slidePressed flag
 * is set. Sliding shrinks and lowers the BoxCollider for 1.4 s, then restores the standing shape
 * that Start also applies. Hitting an "obstacle" starts Die, and Escape toggles a timeScale pause
 * while the player is alive.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerScriptbkp : MonoBehaviour {

	
	/// <summary>
	/// All zero by default, so AddForce in jumpF gives no push until a value is set in the
	/// Inspector.
	/// </summary>
	public Vector3 jump = new Vector3(0.0f, 0.0f, 0.0f);	

	
	public bool _isJump;
	public bool _isSlide;
	public GameObject pocong;

	
	public bool _isDie;
	public bool _isPaused;

	public GameObject dontFly;
	public GameObject Score;
	public AudioClip coinSfx;
	public AudioClip dieSfx;
	
	public GameObject bgm;
	public GameObject Player;
	
	public GameObject DieEvent;
	public GameObject pauseEvent;
	

	public bool jumpPressed;
	public bool slidePressed;

	public void Start () {

		pauseEvent.SetActive(false);
		
		DieEvent.SetActive(false);	
		
		_isDie = false;

		dontFly.SetActive(false);

		float tinggi = -0.0007f;
		
		// Standing collider shape: center y -0.0007 and height 0.059, the same values slideF
		// restores after a slide.
		Vector3 newCenter = (GetComponent(typeof(BoxCollider)) as BoxCollider).center;
        newCenter.y = tinggi;   
        (GetComponent(typeof(BoxCollider)) as BoxCollider).center = newCenter;

		float kotak = 0.059f;

        Vector3 newSize = (GetComponent(typeof(BoxCollider)) as BoxCollider).size;
        newSize.y = kotak;
        (GetComponent(typeof(BoxCollider)) as BoxCollider).size = newSize;	



	}
	
	
	public void Update () {
	
		if(!_isJump &&!_isSlide&&!_isDie){
			GetComponent<Animation>().Play("run");
			// jumpF sets _isJump before its first yield, so from the next frame this branch is
			// skipped and a still-set flag cannot start a second jump.
			if (jumpPressed){
				StartCoroutine(jumpF());
			}else
				jumpPressed = false;
		}
		
		if(_isJump){
		GetComponent<Animation>().Play("jump");
		}
		
		if(!_isJump && !_isSlide){
			// slideF sets _isSlide at once, so the still-set flag is ignored until the slide ends
			// and clears it.
			if (slidePressed && !_isPaused){
				StartCoroutine(slideF());							
			}
			else slidePressed = false;
		}
		if(_isSlide&& !_isDie){
			GetComponent<Animation> ().Play ("slide");
			GetComponent<Animation>()["slide"].speed = 0.5f;
		}

		// Runs every frame once dead. WrapMode.Once plays the die clip a single time, and
		// DontRequireReceiver means pocong needs no pocongStops handler.
		if(_isDie)
		{
			DieEvent.SetActive(true);
			
			if(bgm.GetComponent(typeof(AudioSource)) as AudioSource != null){
			(bgm.GetComponent(typeof(AudioSource)) as AudioSource).enabled = false;
			}
			
			GetComponent<Animation>()["die"].wrapMode = WrapMode.Once;
			GetComponent<Animation>().CrossFade("die");
			dontFly.SetActive(true);
			pocong.SendMessage("pocongStops", SendMessageOptions.DontRequireReceiver);
		}
		
		if(!_isDie){
			if(Input.GetKeyDown(KeyCode.Escape)){
				_isPaused = ! _isPaused;
				if(_isPaused)
				{				
					Time.timeScale = 0.0f;
					pauseEvent.SetActive(true);
					_isPaused = true;
				}
			}
		
			// Each alive, unpaused frame forces timeScale back to 1. After death this block stops
			// running, so the freeze set by Die stays.
			if(!_isPaused){
				
				Time.timeScale = 1.0f;
				pauseEvent.SetActive(false);
				
				_isPaused = false;
			}
		}
		
	}

	public IEnumerator slideF(){		
		_isSlide = true;

		// Slide shape: the center drops to -0.022 and the height shrinks from 0.059 to about
		// 0.0144, roughly a quarter.
		float tinggi = -0.022f;

		Vector3 newCenter = (GetComponent(typeof(BoxCollider)) as BoxCollider).center;
        newCenter.y = tinggi;   
        (GetComponent(typeof(BoxCollider)) as BoxCollider).center = newCenter;

		float kotak = 0.01444121f;

        Vector3 newSize = (GetComponent(typeof(BoxCollider)) as BoxCollider).size;
        newSize.y = kotak;
        (GetComponent(typeof(BoxCollider)) as BoxCollider).size = newSize;

		yield return new WaitForSeconds(1.4f);		
		_isSlide = false;

		float tinggi2 = -0.0007f;

		Vector3 newCenter2 = (GetComponent(typeof(BoxCollider)) as BoxCollider).center;
        newCenter2.y = tinggi2;   
        (GetComponent(typeof(BoxCollider)) as BoxCollider).center = newCenter2;

		float kotak2 = 0.059f;

        Vector3 newSize2 = (GetComponent(typeof(BoxCollider)) as BoxCollider).size;
        newSize2.y = kotak2;
        (GetComponent(typeof(BoxCollider)) as BoxCollider).size = newSize2;	

		slidePressed = false;
	}
	

	
	public IEnumerator jumpF(){
		
		// Velocity is zeroed first so that each jump gets the same push whatever the body's
		// current motion.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().AddForce(jump);		
		
		_isJump = true;		
		yield return new WaitForSeconds(1.7f);		
		_isJump = false;
		jumpPressed = false;
	}

	
	public IEnumerator Die(){
		GetComponent<AudioSource>().PlayOneShot (dieSfx);
		_isDie = true;
		

		// The wait counts scaled time, so the die crossfade runs for 2 s before the game freezes.
		yield return new WaitForSeconds(2);
		Time.timeScale = 0.0f;
	}

	public void OnCollisionEnter(Collision collider){
		if (collider.gameObject.tag == "obstacle"){
			StartCoroutine(Die());
		}

	}

	public void OnTriggerEnter(Collider collider){
		if (collider.gameObject.tag == "coin"){
			GetComponent<AudioSource>().PlayOneShot (coinSfx);
		}

	}

}
