/*
 * Runs the character shop from PlayerPrefs, which holds the coin total, the chosen character, each
 * character's unlock flag and which character the purchase pop-up is about. Update re-reads all of
 * these every frame and redraws the pop-up, lock icons, price carts and preview skin. Button
 * handlers only write PlayerPrefs or PopUpState, so their effect shows on the next Update.
 * onShowPopUp opens the pop-up and No closes it. A Buy method sets the unlock flag, subtracts the
 * price from the stored coins and closes the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
public class CharSet : MonoBehaviour {

	//change char
	public GameObject skin;
	public Material DefaultMat;
	public Material ShamanMat;
	public Material ThugMat;
	public Material MadmanMat;
	public Material ThunderMat;
	public Button ShamanBttn;
	public Button ThugBttn;
	public Button MadmanBttn;
	public Button ThunderBttn;
	public Button backBttn;

	//PopUp box
	public GameObject yesShamanBttn;
	public GameObject yesThugBttn;
	public GameObject yesMadmanBttn;
	public GameObject yesThunderBttn;
	public GameObject noBttn;
	public GameObject closeBttn;

	//lock state
	public GameObject ShamanLock;
	public GameObject ThugLock;
	public GameObject MadmanLock;
	public GameObject ThunderLock;

	//show price
	public GameObject ShamanCart;
	public GameObject ThugCart;
	public GameObject MadmanCart;
	public GameObject ThunderCart;

	//buy char
	public int ShamanPrice;
	public int ThugPrice;
	public int MadmanPrice;
	public int ThunderPrice;
	public Text PopUpText;
	public GameObject PopUp;
	/// <summary>
	/// While true, Update shows PopUp, hides CharListButton and disables backBttn; No and every Buy
	/// method clear it.
	/// </summary>
	public bool PopUpState;
	public GameObject CharListButton;

	// Use this for initialization
	public virtual void Start () {
	// The shop always opens with the pop-up closed.
	PopUpState = false;
	}

	// Update is called once per frame
	public virtual void Update () {
	// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install PriceSet selects no
	// pop-up branch, skin gets DefaultMat and all four characters show as locked.
	var setState = PlayerPrefs.GetInt("PriceSet");
	var coinValue = PlayerPrefs.GetInt("Storage");
	var ChangeCharacter = PlayerPrefs.GetInt("characterValue");
	var ShamanState = PlayerPrefs.GetInt("ShamanStatesv");
	var ThugState = PlayerPrefs.GetInt("ThugStatesv");
	var MadmanState = PlayerPrefs.GetInt("MadmanStatesv");
	var ThunderState = PlayerPrefs.GetInt("ThunderStatesv");
	// PriceSet 1 to 4 picks Shaman, Thug, Madman or Thunder. If the stored coins reach the price,
	// the branch shows a white confirm text with that character's yes button and noBttn. Otherwise
	// it shows red text with only closeBttn; with 80 coins and ThugPrice 100, PriceSet 2 gives the
	// red text.
	if (setState==1)
		{
			if(coinValue>= ShamanPrice)
			{
				PopUpText.text = "Do you want to Buy this character for "+ ShamanPrice + " ?";
				PopUpText.color = Color.white;
				closeBttn.SetActive(false);
				yesShamanBttn.SetActive(true);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(true);
			}
			if (coinValue < ShamanPrice)
			{
				PopUpText.text = "You don't have enough coin to buy this character \n Price: "+ ShamanPrice;
				PopUpText.color = Color.red;
				closeBttn.SetActive(true);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(false);
			}
		}
		if (setState==2)
		{
			if(coinValue >= ThugPrice)
			{
				PopUpText.text = "Do you want to Buy this character for "+ ThugPrice + " ?";
				PopUpText.color = Color.white;
				closeBttn.SetActive(false);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(true);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(true);
			}
			if (coinValue < ThugPrice)
			{
				PopUpText.text = "You don't have enough coin to buy this character \n Price: "+ ThugPrice;
				PopUpText.color = Color.red;
				closeBttn.SetActive(true);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(false);
			}
		}
		if (setState==3)
		{
			if(coinValue >= MadmanPrice)
			{
				PopUpText.text = "Do you want to Buy this character for "+ MadmanPrice + " ?";
				PopUpText.color = Color.white;
				closeBttn.SetActive(false);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(true);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(true);
			}
			if (coinValue < MadmanPrice)
			{
				PopUpText.text = "You don't have enough coin to buy this character \n Price: "+ MadmanPrice;
				PopUpText.color = Color.red;
				closeBttn.SetActive(true);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(false);
			}
		}
		if (setState==4)
		{
			if(coinValue >= ThunderPrice)
			{
				PopUpText.text = "Do you want to Buy this character for "+ ThunderPrice + " ?";
				PopUpText.color = Color.white;
				closeBttn.SetActive(false);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(true);
				noBttn.SetActive(true);
			}
			if (coinValue < ThunderPrice)
			{
				PopUpText.text = "You don't have enough coin to buy this character \n Price: "+ ThunderPrice;
				PopUpText.color = Color.red;
				closeBttn.SetActive(true);
				yesShamanBttn.SetActive(false);
				yesThugBttn.SetActive(false);
				yesMadmanBttn.SetActive(false);
				yesThunderBttn.SetActive(false);
				noBttn.SetActive(false);
			}
		}
		// The two tests are exclusive, so each frame exactly one of the pop-up or the character
		// list is active.
		if (PopUpState)
		{
			PopUp.SetActive (true);
			CharListButton.SetActive (false);
			// Disabling the Button component stops clicks on back while the pop-up is open,
			// without hiding the button.
			backBttn.enabled=false;
		}
		if (!PopUpState)
		{
			CharListButton.SetActive (true);
			PopUp.SetActive (false);
			backBttn.enabled=true;
		}
		//change char
		if (ChangeCharacter == 0){
			skin.GetComponent<Renderer>().material = DefaultMat;
		}
		if (ChangeCharacter == 1){
			skin.GetComponent<Renderer>().material = ShamanMat;
		}
		if (ChangeCharacter == 2){
			skin.GetComponent<Renderer>().material = ThugMat;
		}
		if (ChangeCharacter == 3){
			skin.GetComponent<Renderer>().material = MadmanMat;
		}
		if (ChangeCharacter == 4){
			skin.GetComponent<Renderer>().material = ThunderMat;
		}


		//BuyCharacter
		if (ShamanState == 1)
		{
		ShamanBttn.enabled = true;
		ShamanLock.SetActive(false);
		ShamanCart.SetActive(false);
		}
		if (ShamanState == 0)
		{
		ShamanBttn.enabled = false;
		ShamanLock.SetActive(true);
		ShamanCart.SetActive(true);
		}
		if (ThugState == 1)
		{
		ThugBttn.enabled = true;
		ThugLock.SetActive(false);
		ThugCart.SetActive(false);
		}
		if (ThugState == 0)
		{
		ThugBttn.enabled = false;
		ThugLock.SetActive(true);
		ThugCart.SetActive(true);
		}
		if (MadmanState == 1)
		{
		MadmanBttn.enabled = true;
		MadmanLock.SetActive(false);
		MadmanCart.SetActive(false);
		}
		if (MadmanState == 0)
		{
		MadmanBttn.enabled = false;
		MadmanLock.SetActive(true);
		MadmanCart.SetActive(true);
		}
		if (ThunderState == 1)
		{
		ThunderBttn.enabled = true;
		ThunderLock.SetActive(false);
		ThunderCart.SetActive(false);
		}
		if (ThunderState == 0)
		{
		ThunderBttn.enabled = false;
		ThunderLock.SetActive(true);
		ThunderCart.SetActive(true);
		}
	}

	/// <summary>
	/// Stores the chosen character index, which Update here and CharSetOnPlay turn into a material.
	/// </summary>
	public void onClick(int setValue){
		PlayerPrefs.SetInt("characterValue", setValue);
	}
	/// <summary>
	/// Saves which character the pop-up is about (1 to 4, as in Update) and opens it; the text and
	/// buttons fill in on the next Update.
	/// </summary>
	public void onShowPopUp(int priceStateSet){
		PlayerPrefs.SetInt("PriceSet", priceStateSet);
		PopUpState = true;
	}
	public void No(){
		PopUpState = false;
	}
	/// <summary>
	/// Reached from the yes button, which Update shows only when the stored coins cover the price.
	/// For example, 120 coins minus a ShamanPrice of 100 leaves 20.
	/// </summary>
	public void BuyShaman(){
		var setCoin = PlayerPrefs.GetInt("Storage");
		PlayerPrefs.SetInt("ShamanStatesv",1);
		PopUpState = false;
		setCoin = setCoin-ShamanPrice;
		PlayerPrefs.SetInt("Storage",setCoin);
	}
	/// <summary>
	/// Same steps as BuyShaman, using the Thug flag and ThugPrice.
	/// </summary>
	public void BuyThug(){
		var setCoin = PlayerPrefs.GetInt("Storage");
		PlayerPrefs.SetInt("ThugStatesv",1);
		PopUpState = false;
		setCoin = setCoin-ThugPrice;
		PlayerPrefs.SetInt("Storage",setCoin);
	}
	/// <summary>
	/// Same steps as BuyShaman, using the Madman flag and MadmanPrice.
	/// </summary>
	public void BuyMadman(){
		var setCoin = PlayerPrefs.GetInt("Storage");
		PlayerPrefs.SetInt("MadmanStatesv",1);
		PopUpState = false;
		setCoin = setCoin-MadmanPrice;
		PlayerPrefs.SetInt("Storage",setCoin);
	}
	/// <summary>
	/// Same steps as BuyShaman, using the Thunder flag and ThunderPrice.
	/// </summary>
	public void BuyThunder(){
		var setCoin = PlayerPrefs.GetInt("Storage");
		PlayerPrefs.SetInt("ThunderStatesv",1);
		PopUpState = false;
		setCoin = setCoin-ThunderPrice;
		PlayerPrefs.SetInt("Storage",setCoin);
	}
	}
