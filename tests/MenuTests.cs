/*
 * Checks the menu and shop scripts against the engine stub, one area per test: level loading,
 * panels and links, both shops, the coin total, save slots and the cheat. Tests that involve
 * coins, ownership or charges seed PlayerPrefs first. They call a handler and step a Frame before
 * asserting, because the scripts are expected to refresh their text, buttons and panels on a
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus.</summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void ScenesLoadThroughTheLoadingScreen()
	{
		var music = new GameObject("music");
		music.AddComponent<DontDestroyOnLoad>();
		var button = new GameObject("play").AddComponent<LoadLevelButton>();
		button.levelName = "Loading";
		button.setLevel = "Map1";
		// The stub's LoadLevel only records the level, and the end of a frame switches it and
		// drops every object not kept, so play is gone while music stays.
		Frame();
		button.Load();
		Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Map1", PlayerPrefs.GetString("Level"));
		Assert.Null(GameObject.Find("play"));

		// The loading screen's scene.
		new GameObject("loading").AddComponent<LoadLevel>();
		// The two plays together pin the loading screen's switch to Map1 to between 1.9 s and 2.1
		// s of play.
		Play(1.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Play(0.2f);
		Assert.Equal("Map1", Application.loadedLevelName);
		Assert.Same(music, GameObject.Find("music"));

		var splash = new GameObject("splash").AddComponent<LoadByTime>();
		splash.level = "Loading";
		splash.setLevel = "MainMenu";
		splash.time = 1;
		Play(0.9f);
		Assert.Equal("Map1", Application.loadedLevelName);
		Play(0.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("MainMenu", PlayerPrefs.GetString("Level"));

		// A time scale of 0 freezes the stub's scaled clock; the TimeScale script is expected to
		// restore its value within one frame.
		Time.timeScale = 0;
		new GameObject("clock").AddComponent<TimeScale>().value = 1;
		Frame();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MenuButtonsSwapPanelsAndOpenLinks()
	{
		var change = Wire<ChangeDisplayMenu>("menu");
		change.toShow.SetActive(false);
		change.Change();
		Assert.True(change.toShow.activeSelf);
		Assert.False(change.toHide.activeSelf);

		var tab = Wire<StoreTab>("tabs");
		tab.onChara();
		Frame();
		Assert.True(tab.chara.activeSelf);
		Assert.False(tab.skill.activeSelf);
		tab.onSkill();
		Frame();
		Assert.True(tab.skill.activeSelf);
		Assert.False(tab.chara.activeSelf);

		var shower = Wire<show>("shower");
		shower.dd.SetActive(false);
		// SendMessage reaches the method by name, private or not, because the stub's lookup
		// includes non-public methods.
		shower.gameObject.SendMessage("Show");
		Assert.True(shower.dd.activeSelf);

		new GameObject("exit").AddComponent<ExitButton>().Exit();
		Assert.True(Application.quitRequested);
		var web = new GameObject("web").AddComponent<OpenWeb>();
		web.URL = "https://example.org/";
		web.Open();
		Assert.Equal("https://example.org/", Application.openedURL);
	}

	static CharSet Shop()
	{
		var shop = Wire<CharSet>("shop");
		shop.skin.AddComponent<Renderer>();
		shop.ShamanPrice = 300;
		shop.ThugPrice = 1000;
		shop.MadmanPrice = 50;
		shop.ThunderPrice = 20;
		return shop;
	}

	[Fact]
	public void TheCharacterShopSellsAndChoosesACharacter()
	{
		PlayerPrefs.SetInt("Storage", 500);
		var shop = Shop();
		Frame();
		Assert.True(shop.ShamanLock.activeSelf);
		Assert.False(shop.ShamanBttn.enabled);
		// Index 1 is the Shaman at 300. The 500 coins cover it, so the pop-up asks in white with
		// yes and no, and the list and back button stay off while it is open.
		shop.onShowPopUp(1);
		Frame();
		Assert.Equal("Do you want to Buy this character for 300 ?", shop.PopUpText.text);
		Assert.Equal(Color.white, shop.PopUpText.color);
		Assert.True(shop.PopUp.activeSelf);
		Assert.True(shop.yesShamanBttn.activeSelf);
		Assert.True(shop.noBttn.activeSelf);
		Assert.False(shop.closeBttn.activeSelf);
		Assert.False(shop.yesThugBttn.activeSelf);
		Assert.False(shop.CharListButton.activeSelf);
		Assert.False(shop.backBttn.enabled);

		// Buying leaves 500 - 300 = 200 and unlocks the Shaman's button.
		shop.BuyShaman();
		Frame();
		Assert.Equal(200, PlayerPrefs.GetInt("Storage"));
		Assert.False(shop.PopUp.activeSelf);
		Assert.False(shop.ShamanLock.activeSelf);
		Assert.False(shop.ShamanCart.activeSelf);
		Assert.True(shop.ShamanBttn.enabled);
		Assert.True(shop.backBttn.enabled);

		// The direct Buy methods need no pop-up: 50 and 20 more take 200 to 130.
		shop.BuyMadman();
		shop.BuyThunder();
		Frame();
		Assert.Equal(130, PlayerPrefs.GetInt("Storage"));
		Assert.True(shop.MadmanBttn.enabled);
		Assert.True(shop.ThunderBttn.enabled);

		shop.onClick(1);
		Frame();
		Assert.Same(shop.ShamanMat, shop.skin.GetComponent<Renderer>().material);

		var cart = Wire<ShowPopUp>("cart");
		cart.OnClickCart(300);
		Assert.Equal("Do you want to buy this character for 300 ?", cart.Text.text);
		cart.isShow = true;
		Frame();
		Assert.True(cart.popup.activeSelf);
	}

	[Fact]
	public void ACharacterTheCoinsDoNotCoverOffersCloseOnly()
	{
		PlayerPrefs.SetInt("Storage", 500);
		var shop = Shop();
		// Index 2 is the Thug at 1000, more than the 500 held, so the offer becomes a red notice
		// with only a close button. No then leaves the coins and the lock as they were.
		shop.onShowPopUp(2);
		Frame();
		Assert.Equal("You don't have enough coin to buy this character \n Price: 1000", shop.PopUpText.text);
		Assert.Equal(Color.red, shop.PopUpText.color);
		Assert.True(shop.closeBttn.activeSelf);
		Assert.False(shop.yesThugBttn.activeSelf);
		Assert.False(shop.noBttn.activeSelf);
		shop.No();
		Frame();
		Assert.False(shop.PopUp.activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("Storage"));
		Assert.True(shop.ThugLock.activeSelf);
	}

	static SkillStore Store()
	{
		var store = Wire<SkillStore>("store");
		store.runPrice = 30;
		store.xpldPrice = 20;
		store.magnetPrice = 10;
		return store;
	}

	[Fact]
	public void TheSkillShopSellsChargesUpToFifty()
	{
		PlayerPrefs.SetInt("Storage", 100);
		var store = Store();
		store.onRun();
		store.onXpld();
		store.onMagnet();
		// The three purchases leave 100 - 30 - 20 - 10 = 40 and save one charge of each at once;
		// the labels follow on the next frame.
		Assert.Equal(40, PlayerPrefs.GetInt("Storage"));
		Assert.Equal(1, PlayerPrefs.GetInt("runValue"));
		Assert.Equal(1, PlayerPrefs.GetInt("dissapearValue"));
		Assert.Equal(1, PlayerPrefs.GetInt("magnetValue"));
		Frame();
		Assert.Equal("1", store.runD.text);
		Assert.Equal("30", store.runTxt.text);
		Assert.True(store.runBttn.enabled);

		// From 49, one more purchase reaches the cap of 50: coins go 40 - 30 = 10, the label reads
		// Max and the button turns off.
		PlayerPrefs.SetInt("runValue", 49);
		store.onRun();
		Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("Storage"));
		Assert.Equal("Max", store.runD.text);
		Assert.False(store.runBttn.enabled);
	}

	[Fact]
	public void ASkillTheCoinsDoNotCoverIsNotSold()
	{
		PlayerPrefs.SetInt("Storage", 5);
		var store = Store();
		// 5 coins are below every price, the lowest being 10, so nothing is sold or taken.
		store.onRun();
		store.onXpld();
		store.onMagnet();
		Assert.Equal(5, PlayerPrefs.GetInt("Storage"));
		Assert.Equal(0, PlayerPrefs.GetInt("runValue") + PlayerPrefs.GetInt("dissapearValue") + PlayerPrefs.GetInt("magnetValue"));
	}

	[Fact]
	public void TheCoinTotalIsShown()
	{
		var total = Wire<CoinStorageScript>("total");
		// Storage is set after the script is made but before its first frame, when the total is
		// expected to be read.
		PlayerPrefs.SetInt("Storage", 42);
		Frame();
		Assert.Equal("42", total.display.text);
	}

	[Fact]
	public void SaveSlotsKeepTheScoreAndShowIt()
	{
		var slot = Wire<SaveSlots>("slot");
		slot.score.AddComponent<CoinValue>().value = 7;
		slot.saveName = "slot1";
		slot.saveNotice = "Saved";
		// Save stores the score object's CoinValue under the slot's key; ShowHiScores later prints
		// that value after its prefix, giving 1. 7.
		slot.gameObject.SendMessage("Save");
		Assert.Equal(7, PlayerPrefs.GetInt("slot1"));
		Assert.Equal("Saved", slot.text.text);

		var high = Wire<ShowHiScores>("high");
		high.saveName = "slot1";
		high.number = "1. ";
		Frame();
		Assert.Equal("1. 7", high.text.text);
	}

	[Fact]
	public void TheCheatOverwritesCoinsOwnershipAndCharges()
	{
		var cheat = new GameObject("cheat").AddComponent<Cheat>();
		cheat.Value = 9999;
		foreach (var charge in new[] { "runValue", "dissapearValue", "magnetValue" })
			PlayerPrefs.SetInt(charge, 3);
		foreach (var who in new[] { "Shaman", "Thug", "Madman", "Thunder" })
			PlayerPrefs.SetInt(who + "Statesv", 1);
		cheat.OnCheat();
		cheat.OnResetChar();
		cheat.OnResetSkill();
		Assert.Equal(9999, PlayerPrefs.GetInt("Storage"));
		foreach (var who in new[] { "Shaman", "Thug", "Madman", "Thunder" })
			Assert.Equal(0, PlayerPrefs.GetInt(who + "Statesv"));
		Assert.Equal(0, PlayerPrefs.GetInt("runValue") + PlayerPrefs.GetInt("dissapearValue") + PlayerPrefs.GetInt("magnetValue"));

		// With no call at all, one Frame is expected to write Value into Storage and
		// ResetCharStateValue into ThunderStatesv.
		cheat.Value = 5;
		cheat.ResetCharStateValue = 1;
		Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("Storage"));
		Assert.Equal(1, PlayerPrefs.GetInt("ThunderStatesv"));
	}
}
