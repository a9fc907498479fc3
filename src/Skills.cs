/*
 * In-game skill panel. Each frame, Update reads the chosen "characterValue" from PlayerPrefs and
 * shows one special button for values 1–4, or none for 0. It also shows the counts of the three
 * consumable skills and enables each consumable's button only when its count is at least 1. The
 * consumable handlers decrement the same PlayerPrefs counts that SkillStore increments. The
 * special skills run coroutines that act on pocong through its Pocong.state, BoxCollider and
 * visuals, and they hold specialSkillState during the effect and for 40 s after, as a cooldown.
 * All of the waits count scaled time, so a pause with timeScale 0 stops them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Skills : MonoBehaviour
{

	public GameObject thunderFx;
	public GameObject cube;
	
	public Transform sandalPos;
	public Transform zeroPos;
	
	public GameObject pocong;
	public GameObject pocongVisuale;
	public GameObject pocongTie;
	public GameObject disFx;
	public GameObject smokeFx;
	
	public AudioClip soundFx;
	
	/// <summary>
	/// Set only by the coroutines here: magnet is true for 10 s after onMagnet, and doubleCoin is
	/// true for 10 s during thug.
	/// </summary>
	public bool magnet;
	public bool doubleCoin;

	public Button runBttn;             //Run button
	public Button dissapearBttn;       //Dissapear button
	public Button magnetBttn;         //Magnet button

	public Text runText;
	public Text dissapearText;
	public Text magnetText;
	
	public Button bttn2x;
	public Button shamanBttn;
	public Button sandal;
	public Button thunderBttn;
	
	public GameObject bttn2xobj;
	public GameObject shamanBttnObj;
	public GameObject sandalObj;
	public GameObject thunderObj;
	
	public Image bttn2xImg;
	public Image shamanBttnImg;
	public Image sandalImg;
	public Image thunderImg;
	
	/// <summary>
	/// Shared by all four special skills, so using any one of them disables all four buttons and
	/// turns them red until its cooldown ends.
	/// </summary>
	public bool specialSkillState;
	
	// Use this for initialization
	public void Start ()
	{
		smokeFx.SetActive (false);
		disFx.SetActive (false);
		thunderFx.SetActive (false);
		cube.SetActive (false);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// GetInt returns 0 when no character is stored, which hides every special button. Values
		// outside 0–4 leave the buttons as they were.
		int characterValue = PlayerPrefs.GetInt ("characterValue");
		int vRun = PlayerPrefs.GetInt ("runValue");
		int vXpld = PlayerPrefs.GetInt ("dissapearValue");
		int vMagnet = PlayerPrefs.GetInt ("magnetValue");

		runText.text = "" + vRun;
		dissapearText.text = "" + vXpld;
		magnetText.text = "" + vMagnet;
	
		if (characterValue == 0) {
			
			 bttn2xobj.SetActive(false);
			    shamanBttnObj.SetActive(false);
			    sandalObj.SetActive(false);
			    thunderObj.SetActive(false);
			
		}
		
		if (characterValue == 1) {
			
			bttn2xobj.SetActive(false);
			    shamanBttnObj.SetActive(true);
			    sandalObj.SetActive(false);
			    thunderObj.SetActive(false);
		}
		
		if (characterValue == 2) {
			
			 bttn2xobj.SetActive(true);
			    shamanBttnObj.SetActive(false);
			    sandalObj.SetActive(false);
			    thunderObj.SetActive(false);
		}
		
		if (characterValue == 3) {
			
			 bttn2xobj.SetActive(false);
			    shamanBttnObj.SetActive(false);
			    sandalObj.SetActive(true);
			    thunderObj.SetActive(false);
		}
		
		if (characterValue == 4) {
			
			bttn2xobj.SetActive(false);
			    shamanBttnObj.SetActive(false);
			    sandalObj.SetActive(false);
			    thunderObj.SetActive(true);		
		}
		
		if (specialSkillState) {
			
			bttn2x.enabled = false;
			 	shamanBttn.enabled = false;
			    sandal.enabled = false;
			    thunderBttn.enabled = false;
			
			    bttn2xImg.color = Color.red;
			    shamanBttnImg.color = Color.red;
			    sandalImg.color = Color.red;
			    thunderImg.color = Color.red;
		}
		
		if (!specialSkillState) {
			
			 bttn2x.enabled = true;
			    shamanBttn.enabled = true;
			    sandal.enabled = true;
			    thunderBttn.enabled = true;
			
			 bttn2xImg.color = Color.green;
			    shamanBttnImg.color = Color.green;
			    sandalImg.color = Color.green;
			    sandalImg.color = Color.green;
			    thunderImg.color = Color.white;
		}
		
		// The count decides the button: 0 disables it and 1 or more enables it. This keeps the
		// handlers below from being clicked with nothing left to spend.
		if (vRun == 0)
			runBttn.enabled = false;	
		
		if (vRun >= 1)
			runBttn.enabled = true;
		
		if (vXpld == 0)
			dissapearBttn.enabled = false;  
		
		if (vXpld >= 1)
			dissapearBttn.enabled = true;   
		
		if (vMagnet == 0)
			magnetBttn.enabled = false;
		
		if (vMagnet >= 1)
			magnetBttn.enabled = true;
	
	}
	
	
	/// <summary>
	/// A single step with no coroutine: it spends one run, plays the sound and sets pocong's state
	/// to 0.
	/// </summary>
	public void RunFaster ()
	{
		int vRun = PlayerPrefs.GetInt ("runValue");
		vRun--;
		PlayerPrefs.SetInt ("runValue", vRun);
		
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 0;
	}
	
	public void onDissapear ()
	{
		int vXpld = PlayerPrefs.GetInt ("dissapearValue");
		vXpld--;
		PlayerPrefs.SetInt ("dissapearValue", vXpld);

    	
		
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		StartCoroutine (dissapear ());
		
	}
	
	public void onMagnet ()
	{
		
		int vMagnet = PlayerPrefs.GetInt ("magnetValue");
		vMagnet--;
		PlayerPrefs.SetInt ("magnetValue", vMagnet);

    	
		
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		magnet = true;
		StartCoroutine (magnetF ());
	}
	
	/// <summary>
	/// Each onMagnet call starts its own timer, and the first timer to finish clears the flag. For
	/// example, uses at 0 s and 5 s end magnet at 10 s, not 15 s.
	/// </summary>
	public IEnumerator magnetF ()
	{
		yield return new WaitForSeconds (10);
		magnet = false;
	}

	
	/// <summary>
	/// Shows the effect, then after 0.5 s sets pocong's state to 0, turns off its collider and
	/// hides its visuals. After another 5 s it undoes all of this, so the effect lasts 5.5 s in
	/// total.
	/// </summary>
	public IEnumerator dissapear ()
	{
		disFx.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 0;
		(pocong.GetComponent (typeof(BoxCollider)) as BoxCollider).enabled = false;
		pocongVisuale.SetActive (false);
		pocongTie.SetActive (false);
		yield return new WaitForSeconds (5);
		disFx.SetActive (false);
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 0;
		(pocong.GetComponent (typeof(BoxCollider)) as BoxCollider).enabled = true;
		pocongVisuale.SetActive (true);
		pocongTie.SetActive (true);
		
		
		
	}
	
	public void onShaman ()
	{
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		StartCoroutine (shaman ());
	}
	
	/// <summary>
	/// Uses the same hide sequence as dissapear, but specialSkillState is set only when pocong
	/// hides. Pocong reappears after 5 s, and the cooldown ends 40 s later, about 45.2 s after the
	/// press.
	/// </summary>
	public IEnumerator shaman ()
	{
		smokeFx.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 0;
		(pocong.GetComponent (typeof(BoxCollider)) as BoxCollider).enabled = false;
		pocongVisuale.SetActive (false);
		pocongTie.SetActive (false);
		
		specialSkillState = true;
		yield return new WaitForSeconds (5);
		smokeFx.SetActive (false);
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 0;
		(pocong.GetComponent (typeof(BoxCollider)) as BoxCollider).enabled = true;
		pocongVisuale.SetActive (true);
		pocongTie.SetActive (true);
		
		yield return new WaitForSeconds (40);
		specialSkillState = false;	
		
	}
	
	
	public void onThug ()
	{
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		StartCoroutine (thug ());
	}
	
	/// <summary>
	/// doubleCoin lasts 10 s, then the cooldown runs 40 s more, so the special buttons stay locked
	/// for 50 s.
	/// </summary>
	public IEnumerator thug ()
	{
		doubleCoin = true;
		
		specialSkillState = true;
		yield return new WaitForSeconds (10);
		
		doubleCoin = false;
		yield return new WaitForSeconds (40);
		specialSkillState = false;	
		
	}
	
	public void onSandal ()
	{
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		StartCoroutine (sandale ());
	}
	
	/// <summary>
	/// Chaser state 4 holds for 12 s, then it is moved back to zeroPos and reset to state 0.
	/// </summary>
	public IEnumerator sandale ()
	{
		smokeFx.SetActive (true);
		
		// Timeline: state 4 starts at 0.2 s, smoke clears at 1.2 s and returns at 11.2 s. The
		// reset happens at 12.2 s, the smoke ends at 14.2 s, and the buttons unlock at 54.2 s.
		specialSkillState = true;

		yield return new WaitForSeconds (0.2f);
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 4;
		yield return new WaitForSeconds (1);
		
		smokeFx.SetActive (false);
		yield return new WaitForSeconds (10);
		
		smokeFx.SetActive (true);
		yield return new WaitForSeconds (1);

		pocong.transform.position = zeroPos.position;
		(pocong.GetComponent (typeof(Pocong)) as Pocong).state = 0;
		
		yield return new WaitForSeconds (2);
		
		smokeFx.SetActive (false);
		yield return new WaitForSeconds (40);
		specialSkillState = false;	
		
	}
	
	public void onThunder ()
	{
		
		GetComponent<AudioSource> ().PlayOneShot (soundFx);
		StartCoroutine (thunder ());
	}
	
	/// <summary>
	/// thunderFx and cube stay active for 10 s, then the 40 s cooldown follows, 50 s in total.
	/// </summary>
	public IEnumerator thunder ()
	{
		
		thunderFx.SetActive (true);
		specialSkillState = true;

		cube.SetActive (true);
		
		yield return new WaitForSeconds (10);
		
		thunderFx.SetActive (false);
		cube.SetActive (false);
		yield return new WaitForSeconds (40);
		specialSkillState = false;	
	}
}
