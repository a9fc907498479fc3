using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class YourScore : MonoBehaviour
{
	public GameObject score;

	public Text yourScore;
	
	private void Update()
	{
		this.yourScore.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You got ", ((CoinValue)this.score.GetComponent(typeof(CoinValue))).value), " Coins");
	}
}
