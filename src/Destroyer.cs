/*
 * Destroys any object whose collider enters this trigger.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

		public virtual void OnTriggerEnter(Collider other)
	{
		Destroy(other.gameObject);
	}
	}
