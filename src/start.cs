/*
 * When the scene starts, stores the ground's x position in PlayerPrefs under the key groundx.
 */
using System;
using UnityEngine;

[Serializable]
public class start : MonoBehaviour
{
	public GameObject ground;

	public GameObject trees;

	public GameObject grave;
	
	private void Start()
	{
		PlayerPrefs.SetFloat("groundx", this.ground.transform.position.x);
	}
}
