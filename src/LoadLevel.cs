/*
 * Reads the Level key, waits two seconds, then loads that scene.
 */
using UnityEngine;
using System.Collections;

public class LoadLevel : MonoBehaviour {
	
	IEnumerator Start(){
	var level = PlayerPrefs.GetString("Level");
	yield return new WaitForSeconds(2);
	Application.LoadLevel(level);
	}
}
