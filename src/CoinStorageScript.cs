using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved coin total, refreshed every frame.
/// </summary>
public class CoinStorageScript : MonoBehaviour {
	public int coinValue;
	public Text display;

	// Update is called once per frame
	public virtual void Update () {
		coinValue = PlayerPrefs.GetInt("Storage");
		display.text = string.Empty+coinValue; 
	}
	}
