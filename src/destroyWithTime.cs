/*
 * Destroys its GameObject ten seconds of scaled time after Start begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyWithTime : MonoBehaviour {
	
	// Use this for initialization
	public IEnumerator Start () {
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
}
