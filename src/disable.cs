/*
 * Hides its own GameObject while Escape is held; once it is inactive, this Update stops running.
 */
using System;
using UnityEngine;

[Serializable]
public class disable : MonoBehaviour
{
	
	private void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			this.gameObject.SetActive(false);
		}
	}
}
