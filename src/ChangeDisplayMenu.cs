/*
 * Swaps two UI panels by hiding toHide, then showing toShow.
 */
using UnityEngine;

public class ChangeDisplayMenu : MonoBehaviour 
{
	public GameObject toShow;
	public GameObject toHide;
	
	public void Change(){
		toHide.SetActive(false);
		toShow.SetActive(true);
	}
}
