/*
 * Moves the pursuer between markers by state: 0 to safe, 1 to danger, 2 or 3 to die, and 4 snaps
 * to madmanSpecialPos. Any other value leaves it in place.
 */
using System;
using UnityEngine;

[Serializable]
public class Pocong : MonoBehaviour
{
	public int state;

	public Transform die;

	public Transform danger;

	public Transform safe;

	public Transform madmanSpecialPos;
	
	private void Update()
	{
		this.GetComponent<Animation>().Play("pocong_jump");
		if (this.state == 0)
		{
			// With deltaTime as the factor, each frame covers a fraction of the gap, about 1/60 at
			// 60 fps, so the pursuer eases in.
			this.transform.position = Vector3.Lerp(this.transform.position, this.safe.position, 1f * Time.deltaTime);
		}
		if (this.state == 1)
		{
			this.transform.position = Vector3.Lerp(this.transform.position, this.danger.position, 1f * Time.deltaTime);
		}
		if (this.state == 2 || this.state == 3)
		{
			this.transform.position = Vector3.Lerp(this.transform.position, this.die.position, 1f * Time.deltaTime);
		}
		if (this.state == 4)
		{
			this.transform.position = this.madmanSpecialPos.position;
		}
	}
}
