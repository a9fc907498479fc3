/*
 * Button handler that opens URL with the platform's default handler.
 */
using UnityEngine;

public class OpenWeb : MonoBehaviour {
	public string URL;
	
	public void Open()
	{
	Application.OpenURL(URL);
	}
}
