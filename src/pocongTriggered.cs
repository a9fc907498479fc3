/*
 * When a collider tagged "die" enters this trigger, it sets pocong's Pocong.state to 0.
 */
using UnityEngine;

[System.Serializable]
public class pocongTriggered : MonoBehaviour {

	public GameObject pocong;
	
	public void OnTriggerEnter (Collider cube){
		if(cube.gameObject.tag == "die"){

			(pocong.GetComponent(typeof(Pocong)) as Pocong).state = 0;	
	}

	}
	
}
