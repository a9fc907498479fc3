/*
 * UI button handlers that find the object named player and raise its PlayerScript jump or slide
 * flag.
 */
using UnityEngine;

public class BttnCntrl : MonoBehaviour {

	public void onJump(){
		GameObject player = GameObject.Find("player");
		((PlayerScript)player.GetComponent(typeof(PlayerScript))).jumpPressed = true;
	}
	public void onSlide(){
		var script = (PlayerScript)GameObject.Find("player").GetComponent(typeof(PlayerScript));
		script.slidePressed = true;
	}
}
