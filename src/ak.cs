/*
 * Pause and Resume hide or show cntrlBttn and set _isPaused on the player's PlayerScript
 * component.
 */
using UnityEngine;

[System.Serializable]
public class ak : MonoBehaviour {
	
	public GameObject player;
	public GameObject cntrlBttn;
	
	public void Pause () {
		
			cntrlBttn.SetActive(false);
			(player.GetComponent(typeof(PlayerScript)) as PlayerScript)._isPaused = true;
	}
	
	public void Resume () {

			cntrlBttn.SetActive(true);
			(player.GetComponent(typeof(PlayerScript)) as PlayerScript)._isPaused = false;
	}	
}
