/*
 * Shows number before the stored score: "1. " and 25 give "1. 25". A missing key reads as 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShowHiScores : MonoBehaviour
{
	public string saveName;

	public string number;

	public Text text;
	
	private void Start()
	{
		this.text.text = this.number + PlayerPrefs.GetInt(this.saveName);
	}
}
