using UnityEngine;
using System.Collections;

/// <summary>
/// A coin that scrolls left, or flies toward the player while the magnet is on. It removes itself
/// after 8 seconds.
/// </summary>
public class MovingCoins : MonoBehaviour {
	public GameObject chara;
	public float speed;
	
	public MovingCoins(){
		speed = 5;
	}
	
	IEnumerator Start(){
		yield return new WaitForSeconds (8);
		Destroy(gameObject);
	}
	// Update is called once per frame
	public virtual void Update () {
		GameObject skill = GameObject.Find ("Skills");
		Transform player = GameObject.Find ("player").transform;
		if (!((Skills)skill.GetComponent(typeof(Skills))).magnet)
		{
		// Scrolling stops while the magnet is on, so a magnet coin only follows the player.
		transform.Translate (Vector2.right * -speed * Time.deltaTime);
		}
		if (((Skills)skill.GetComponent(typeof(Skills))).magnet)
		{
		// Lerp by 2 times deltaTime closes about a thirtieth of the gap each frame at 60 fps,
		// easing in.
		transform.position = Vector3.Lerp(transform.position,player.position,2 * Time.deltaTime);
		}
		
	}
}
