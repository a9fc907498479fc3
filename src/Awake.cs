using UnityEngine;
using System.Collections;

/// <summary>
/// Shows three countdown objects one after another for a second each, with the game paused until
/// the last one hides.
/// </summary>
public class @Awake : MonoBehaviour 
{
	public GameObject one;
	public GameObject two;
	public GameObject three;
	
	IEnumerator Start()
	{
		// WaitForSeconds runs on scaled time, so waiting with a time scale of zero may never
		// resume.
		Time.timeScale = 0;
		one.SetActive(true);
		yield return new WaitForSeconds(1);
		one.SetActive(false);
		two.SetActive(true);
		yield return new WaitForSeconds(1);
		two.SetActive(false);
		three.SetActive(true);
		yield return new WaitForSeconds(1);
		three.SetActive(false);
		Time.timeScale = 1;
	}
}
