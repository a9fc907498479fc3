/*
 * Only holds a speed value, 5 by default; Start and Update do nothing.
 */
using UnityEngine;


public class ObjectSpeed : MonoBehaviour {
	
	public float speed;

	// Use this for initialization
	public ObjectSpeed()
	{
		speed = 5;
	}

	public virtual void Start () {
	}

	public virtual void Update () {
	}
		
	}
