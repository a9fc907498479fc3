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
		// The waits run in real time, as the time scale is zero meanwhile.
		Time.timeScale = 0;
		one.SetActive(true);
		yield return new WaitForSecondsRealtime(1);
		one.SetActive(false);
		two.SetActive(true);
		yield return new WaitForSecondsRealtime(1);
		two.SetActive(false);
		three.SetActive(true);
		yield return new WaitForSecondsRealtime(1);
		three.SetActive(false);
		Time.timeScale = 1;
	}
}
