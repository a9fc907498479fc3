/*
 * Moves left at speed units per second and destroys itself after 30 seconds or on touching a
 * collider tagged destroyer.
 */
using UnityEngine;
using System.Collections;

public class MovingObstacles : MonoBehaviour {
	public GameObject chara;
	public float speed;
	
	/// <summary>
	/// Speed defaults to 5 unless an inspector value overrides it.
	/// </summary>
	public MovingObstacles(){
		speed = 5;
	}
	
	IEnumerator Start(){
		yield return new WaitForSeconds (30);
		Destroy(gameObject);
	}
	// Update is called once per frame
	public virtual void Update () {
	transform.position = transform.position - Vector3.right * speed * Time.deltaTime;
	}
	
	public virtual void OnTriggerEnter(Collider collider)
	{
	if (collider.gameObject.tag=="destroyer"){
	Destroy(gameObject);
	}
	}
	}
