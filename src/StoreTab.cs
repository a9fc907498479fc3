/*
 * Switches the store between its character and skill panels. onChara and onSkill set charaOp, and
 * Update shows exactly one panel each frame.
 */
using UnityEngine;

[System.Serializable]
public class StoreTab : MonoBehaviour {
	
	public bool charaOp;  
	
	public GameObject skill;
	public GameObject chara;
	
	// Update is called once per frame
	public void Update () {
		
		if(charaOp){

			skill.SetActive(false);
			chara.SetActive(true);
		}
		
		if(!charaOp){
			
			skill.SetActive(true);
			chara.SetActive(false);
		}
	}

	public void onChara(){

		charaOp = true;
	}
	
	public void onSkill(){
		
		charaOp = false;
	
	}
}
