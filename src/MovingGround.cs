/*
 * Scrolls the ground left at speed units per second and wraps it back to x = end.
 */
using UnityEngine;

public class MovingGround : MonoBehaviour {
	public GameObject chara;
	public float speed;
	public float begin;
	public float end;
	
	public MovingGround(){
	speed = 5;
	}

	// Update is called once per frame
	public virtual void Update () {
	gameObject.transform.position = gameObject.transform.position - Vector3.right * speed * Time.deltaTime;
	// Once x reaches begin, the piece jumps to x = end, keeping its y and z, so it loops.
	if(gameObject.transform.position.x <= begin){
	gameObject.transform.position = new Vector3(end, gameObject.transform.position.y, gameObject.transform.position.z); 
	}
	}

	}
