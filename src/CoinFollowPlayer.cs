using UnityEngine;

/// <summary>
/// Pulls this object toward the player while the magnet is on. Otherwise it stays where it is.
/// </summary>
public class CoinFollowPlayer : MonoBehaviour {

	private Transform player;
	private GameObject skill;
	// Use this for initialization
	public virtual void Start () {	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		 skill = GameObject.Find ("Skills");
		 // Looked up every frame by name, so the objects must be named exactly "Skills" and
		 // "player".
		 player = GameObject.Find ("player").transform;
		if (((Skills)skill.GetComponent(typeof(Skills))).magnet)
		{
		transform.position = Vector3.Lerp(transform.position,player.position,2 * Time.deltaTime);
		}
	}
	}
