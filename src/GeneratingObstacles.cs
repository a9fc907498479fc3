/*
 * Spawns Obstacle at its prefab position after a random delay, then at a fixed random interval.
 */
using UnityEngine;

public class GeneratingObstacles : MonoBehaviour {
	
	public GameObject Obstacle;
	public int min, max;
	
	// Use this for initialization
	public virtual void Start () {
	InvokeRepeating("Generate", Random.Range(min,max), Random.Range(min,max));
	}
	
	public virtual void Generate()
	{
	Instantiate(Obstacle);
	}
	}
