/*
 * A coin pickup: when the player touches it, it adds 1, or 2 while Skills.doubleCoin is on, to the
 * Score display and to the stored coin total, then destroys itself.
 */
using UnityEngine;

public class CoinSystem : MonoBehaviour {
	private GameObject score;
	int plus;

	public CoinSystem()
	{
		// A pickup that happens before the first Update counts as 1.
		plus=1;
	}
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		bool fever=((Skills)GameObject.Find("Skills").GetComponent(typeof(Skills))).doubleCoin;
		if (fever)
		{
			plus=2;
		}
		if (!fever)
		{
			plus=1;
		}

	}

	public virtual void OnTriggerEnter(Collider collider)
	{

		PlayerScript playerPS=(PlayerScript)GameObject.Find("player").GetComponent(typeof(PlayerScript));
		int setValue=PlayerPrefs.GetInt("Storage");
		score=GameObject.Find("Score");
		// For example, with 40 stored coins and doubleCoin on, the stored total becomes 42.
		if(collider.gameObject.tag=="Player" && playerPS!=null)
		{
			((CoinValue)score.GetComponent(typeof(CoinValue))).value=((CoinValue)score.GetComponent(typeof(CoinValue))).value+plus;
			setValue+=plus;
			PlayerPrefs.SetInt("Storage", setValue);
			GameObject.Destroy(gameObject);
		}
	}
}
