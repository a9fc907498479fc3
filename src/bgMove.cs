using System;
using UnityEngine;

[Serializable]
public class bgMove : MonoBehaviour
{
	public float begin;

	public float end;
	
	private void Update()
	{
		// Scrolls left at 5 units per second.
		float x = this.gameObject.transform.position.x - 5f * Time.deltaTime;
		Vector3 position = this.gameObject.transform.position;
		position.x = x;
		this.gameObject.transform.position = position;
		// Jumps to end once past begin, so the background loops.
		if (this.gameObject.transform.position.x < this.begin)
		{
			float x2 = this.end;
			Vector3 position2 = this.gameObject.transform.position;
			position2.x = x2;
			this.gameObject.transform.position = position2;
		}
	}
}
