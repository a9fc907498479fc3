/*
 * Save writes the CoinValue count to PlayerPrefs under saveName, replacing any earlier value, and
 * shows saveNotice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SaveSlots : MonoBehaviour
{
	public string saveNotice;

	public Text text;

	public GameObject textObject;

	public string saveName;

	public GameObject score;
	
	private void Save()
	{
		PlayerPrefs.SetInt(this.saveName, ((CoinValue)this.score.GetComponent(typeof(CoinValue))).value);
		this.text.text = this.saveNotice;
	}
}
