using UnityEngine;
using System.Collections;

/// <summary>
/// After a random delay, opens the loading screen, which then loads one of two maps picked at
/// start.
/// </summary>
public class AutoChangeMap : MonoBehaviour {
	public float min;
	public float max;
	public string levelName1;
	public string levelName2;
	public int levelID;
	public bool willChange;
	
	// Use this for initialization
	IEnumerator Start () {
		willChange = false;
		// Int range 1 to 9, so about five ninths of runs go to levelName1. Zero is reached only
		// through BTM.
		levelID = Random.Range(1,10);
		yield return new WaitForSeconds(Random.Range(min,max));
		willChange = true;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (levelID <= 5){
			PlayerPrefs.SetString("Level", levelName1);
		}
		if (levelID > 5){
			PlayerPrefs.SetString("Level", levelName2);
		}
		// Checked last so that the menu overrides the map choice.
		if (levelID == 0){
			PlayerPrefs.SetString("Level", "MainMenu");
		}
		if (willChange)
		{
			Application.LoadLevel("Loading");
		}
	}
	
	/// <summary>
	/// Sending the player back to the menu sets levelID to 0 and saves MainMenu as the level before
	/// loading, so the loading screen opens MainMenu.
	/// </summary>
	public virtual void BTM(){
		levelID = 0;
		PlayerPrefs.SetString("Level", "MainMenu");
		Application.LoadLevel("Loading");
	}
}
