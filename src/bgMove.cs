/*
 * Scrolls this object left at 5 units per scaled second and wraps it from begin to end.
 */
using System;
using UnityEngine;

[Serializable]
public class bgMove : MonoBehaviour
{
	public float begin;

	public float end;
	
	private void Update()
	{
		Vector3 position = this.gameObject.transform.position;
		// deltaTime is 0 under timeScale 0, so the scroll stops while the game is paused.
		position.x -= 5f * Time.deltaTime;
		this.gameObject.transform.position = position;
		// Jumps to end once past begin, so the background loops.
		if (this.gameObject.transform.position.x < this.begin)
		{
			Vector3 position2 = this.gameObject.transform.position;
			position2.x = this.end;
			this.gameObject.transform.position = position2;
		}
	}
}
