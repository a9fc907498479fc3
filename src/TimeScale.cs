/*
 * Sets the global time scale from value on start, for example 1 to undo a pause.
 */
using System;
using UnityEngine;

[Serializable]
public class TimeScale : MonoBehaviour
{
	public int value;
	
	private void Start()
	{
		Time.timeScale = this.value;
	}
}
