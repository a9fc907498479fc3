/*
 * Applies the character picked in the shop to the in-game model: every frame it reads
 * characterValue from PlayerPrefs and sets skin's renderer material.
 */
using UnityEngine;

public class CharSetOnPlay : MonoBehaviour {
	//ganti material char
	public Material DefaultMat;
	public Material ShamanMat;
	public Material ThugMat;
	public Material MadmanMat;
	public Material ThunderMat;
	public GameObject skin;

	// Update is called once per frame
	public virtual void Update () {
	// A missing key reads as 0 and gives DefaultMat; values outside 0 to 4 leave the material
	// unchanged.
	var changeCharacter = PlayerPrefs.GetInt("characterValue");
	if (changeCharacter == 0){
			skin.GetComponent<Renderer>().material = DefaultMat;
	}
	if (changeCharacter == 1){
			skin.GetComponent<Renderer>().material = ShamanMat;
	}
	if (changeCharacter == 2){
			skin.GetComponent<Renderer>().material = ThugMat;
	}
	if (changeCharacter == 3){
			skin.GetComponent<Renderer>().material = MadmanMat;
	}
	if (changeCharacter == 4){
			skin.GetComponent<Renderer>().material = ThunderMat;
	}
	}
	}
