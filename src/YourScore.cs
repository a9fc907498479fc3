/*
 * Rebuilds the message every frame, so a value of 12 reads "You got 12 Coins".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class YourScore : MonoBehaviour
{
	public GameObject score;

	public Text yourScore;
	
	private void Update()
	{
		this.yourScore.text = "You got " + ((CoinValue)this.score.GetComponent(typeof(CoinValue))).value + " Coins";
	}
}
