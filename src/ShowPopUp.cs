using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ShowPopUp : MonoBehaviour {

	public GameObject popup;
	public Text Text;
	public bool isShow;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {

		if(isShow){
			popup.SetActive(true);
		}

		if(!isShow){
			popup.SetActive(false);
		}
	
	}

	public void OnClickCart(int price){
		Text.text = "Do you want to buy this character for "+price+" ?";
	}
}
