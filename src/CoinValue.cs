using UnityEngine;

/// <summary>
/// Holds the coin count for the current run and shows it as text every frame.
/// </summary>
public class CoinValue : MonoBehaviour {


	public int value;
		
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		((GUIText)gameObject.GetComponent(typeof(GUIText))).text=string.Empty+ value;
	}
}
