/*
 * Keeps this object alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {


	
	public virtual void Awake()
	{
	DontDestroyOnLoad(gameObject);
	}
	
}
