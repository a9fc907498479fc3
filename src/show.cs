/*
 * Show turns on the dd object and does nothing else.
 */
using System;
using UnityEngine;

[Serializable]
public class show : MonoBehaviour
{
	public GameObject dd;
	
	private void Show()
	{
		this.dd.SetActive(true);
	}
}
