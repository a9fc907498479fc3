/*
 * Sets the sky sprite, light color and moon from the device's local hour every frame.
 */
using UnityEngine;

public class DayNightState : MonoBehaviour {

	public SpriteRenderer sky;
	public GameObject player;
	public Sprite daySky;
	public Sprite nightSky;
	public Sprite duskSky;
	public Color dayLight;
	public Color duskLight;
	public Color nightLight;
	public GameObject moon;
	public GameObject sunStick;
	public Light sun;
	
	// Update is called once per frame
	public virtual void Update () {
	var systemTime = System.DateTime.Now.Hour;
	// The death removes PlayerScript, so a missing one counts as dead.
	PlayerScript script = (PlayerScript)player.GetComponent(typeof(PlayerScript));
	bool isDie = script == null || script._isDie;
		// Night covers hours 19 to 23 and 0 to 5, day covers 6 to 16, and dusk covers 17 and 18,
		// so every hour from 0 to 23 falls into exactly one branch.
		if (systemTime >= 19 || systemTime <= 5)
		{
			sky.sprite = nightSky;
			sun.color = nightLight;
			moon.SetActive (true);
			// At night the sun stick shows only while the player is alive.
			if(!isDie){
				sunStick.SetActive (true);
			}
			if(isDie){
				sunStick.SetActive (false);
			}
		}
		else if (systemTime >= 6 && systemTime <= 16)
		{
			sky.sprite = daySky;
			sun.color = dayLight;
			moon.SetActive (false);
			sunStick.SetActive (false);
		}
		else if (systemTime >= 17 && systemTime <= 18)
		{
			sky.sprite = duskSky;
			sun.color = duskLight;
			moon.SetActive (false);
			sunStick.SetActive (false);
		}
	}
}
