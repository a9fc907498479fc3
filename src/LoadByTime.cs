/*
 * After time seconds, stores setLevel under the Level key and loads the scene named level.
 */
using UnityEngine;
using System.Collections;

public class LoadByTime : MonoBehaviour {

	public string level;
	public string setLevel;
	public int time;

	IEnumerator Start () {
		yield return new WaitForSeconds(time);
		PlayerPrefs.SetString("Level", setLevel);
		Application.LoadLevel(level);

	}
	}
