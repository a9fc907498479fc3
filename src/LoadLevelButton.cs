/*
 * Button handler that stores setLevel under Level, then loads levelName.
 */
using UnityEngine;

public class LoadLevelButton : MonoBehaviour {
	
	public string levelName;
	public string setLevel;
	
	public void Load (){
		PlayerPrefs.SetString("Level", setLevel);
		Application.LoadLevel(levelName);
	}
	}
