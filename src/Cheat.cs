/*
 * Debug controls that write the coin total and unlock values directly into the PlayerPrefs keys
 * the shop reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cheat : MonoBehaviour {

	public int Value;
	public int ResetCharStateValue;
	public InputField inputField;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Every frame this writes Value as the coin total and ResetCharStateValue as all four
		// unlock flags, so while enabled these keys stay pinned to the inspector values.
		PlayerPrefs.SetInt("Storage",Value);
		PlayerPrefs.SetInt("ShamanStatesv",ResetCharStateValue);
		PlayerPrefs.SetInt("ThugStatesv",ResetCharStateValue);
		PlayerPrefs.SetInt("MadmanStatesv",ResetCharStateValue);
		PlayerPrefs.SetInt("ThunderStatesv",ResetCharStateValue);
	}

	public void OnCheat(){
		PlayerPrefs.SetInt("Storage",Value);
	}
	public void OnResetChar()
		{
		PlayerPrefs.SetInt("ShamanStatesv",ResetCharStateValue);
		PlayerPrefs.SetInt("ThugStatesv",ResetCharStateValue);
		PlayerPrefs.SetInt("MadmanStatesv",ResetCharStateValue);
		PlayerPrefs.SetInt("ThunderStatesv",ResetCharStateValue);
		}
	public void OnResetSkill()
		{
		// Sets the three skill keys to 0.
		PlayerPrefs.SetInt("runValue",0);
		PlayerPrefs.SetInt("dissapearValue",0);
		PlayerPrefs.SetInt("magnetValue",0);
		}
	}
