/*
 * Skill shop screen. Every frame it shows three skill counts stored in PlayerPrefs under
 * "runValue", "dissapearValue" and "magnetValue", along with their prices. Each buy handler spends
 * "Storage" gold to add one to a count. A count of 50 or more marks that skill as maxed, which
 * turns off its button and shows "Max". Skills.cs reads and decrements the same keys.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SkillStore : MonoBehaviour {
	
	public int runPrice;
	public int xpldPrice;
	public int magnetPrice;

	public Text runTxt;
	public Text xpldTxt;
	public Text magnetTxt;

	public Button runBttn;
	public Button xpldBttn;
	public Button magnetBttn;

	public bool runMax;
	public bool xpldMax;
	public bool magnetMax;

	public Text runD;
	public Text xpldD;
	public Text magnetD;
	// Use this for initialization
	public void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts with every
		// skill below max.
		runMax = PlayerPrefs.GetInt("runValue") >= 50;
		xpldMax = PlayerPrefs.GetInt("dissapearValue") >= 50;
		magnetMax = PlayerPrefs.GetInt("magnetValue") >= 50;
	}
	
	// Update is called once per frame
	public void Update () {
		int vRun = PlayerPrefs.GetInt("runValue");
		int vXpld = PlayerPrefs.GetInt("dissapearValue");
		int vMagnet = PlayerPrefs.GetInt("magnetValue");	
		
		runD.text = ""+vRun;
		xpldD.text = ""+vXpld;
		magnetD.text = ""+vMagnet;	

		runTxt.text = ""+runPrice;
		xpldTxt.text = ""+xpldPrice;
		magnetTxt.text = ""+magnetPrice;

		// The Max flags are set from the stored counts at start and by the buy handlers after.
		if(runMax){
			// Turns off the Button component while its skill is maxed.
			runBttn.enabled = false;
			runD.text = "Max";
		}

		if(!runMax){
			runBttn.enabled = true;
			runD.text = ""+vRun; 
		}

		if(xpldMax){
			xpldBttn.enabled = false;
			xpldD.text = "Max";
		}

		if(!xpldMax){
			xpldBttn.enabled = true;
			xpldD.text = ""+vXpld;
		}

		if(magnetMax){
			magnetBttn.enabled = false;
			magnetD.text = "Max";
		}

		if(!magnetMax){
			magnetBttn.enabled = true;
			magnetD.text = ""+vMagnet;
		}
	
	}

	public void onRun(){
		int gold = PlayerPrefs.GetInt("Storage");
		int vRun = PlayerPrefs.GetInt("runValue");
		// Buys only when the gold covers the price. For example, with 30 gold and a price of 50
		// nothing is stored, but the max flag below is still recomputed.
		if(gold >= runPrice){
			gold = gold - runPrice;
			PlayerPrefs.SetInt("Storage",gold);
			
			vRun++;
			PlayerPrefs.SetInt("runValue", vRun);
		}

		// A count of 49 with enough gold becomes 50, so runMax turns true and the next Update
		// shows "Max".
		if (vRun >= 50) runMax = true;
		if (vRun < 50) runMax = false;
	}

	public void onXpld(){
		int gold = PlayerPrefs.GetInt("Storage");
		int vXpld = PlayerPrefs.GetInt("dissapearValue");
		if(gold >= xpldPrice){
			gold = gold - xpldPrice;
			PlayerPrefs.SetInt("Storage",gold);
			
			vXpld++;
			PlayerPrefs.SetInt("dissapearValue", vXpld);
		}
		if (vXpld >= 50) xpldMax = true;
		if (vXpld < 50) xpldMax = false;
	}

	public void onMagnet(){
		int gold = PlayerPrefs.GetInt("Storage");
		int vMagnet = PlayerPrefs.GetInt("magnetValue");
		if(gold >= magnetPrice){
			gold = gold - magnetPrice;
			PlayerPrefs.SetInt("Storage",gold);
			
			vMagnet++;
			PlayerPrefs.SetInt("magnetValue", vMagnet);
		}
		if (vMagnet >= 50) magnetMax = true;
		if (vMagnet < 50) magnetMax = false;
	}
}
