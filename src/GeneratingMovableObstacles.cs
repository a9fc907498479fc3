/*
 * Repeatedly spawns Obstacle at this object's x and z, at a random height.
 */
using UnityEngine;

public class GeneratingMovableObstacles : MonoBehaviour {
	
	public GameObject Obstacle;
	public int min, max;
	public float minHeight, maxHeight;
	
	// Use this for initialization
	public virtual void Start () {
	// Int Random.Range excludes max, so min 2 and max 5 give a delay and a fixed interval of 2, 3
	// or 4 seconds.
	InvokeRepeating("Generate", Random.Range(min,max), Random.Range(min,max));
	}
	
	public virtual void Generate()
	{
	Instantiate(Obstacle, new Vector3(gameObject.transform.position.x , Random.Range(maxHeight,minHeight), gameObject.transform.position.z), Quaternion.identity);
	}
	}
