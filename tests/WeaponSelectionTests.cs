/*
 * Exercises the weapon store opened from the Menu: which gun it slides to, left and right
 * navigation, buying with cash, the gun pass, video rewards and the ways back. Open sets the cash
 * pref, clicks Store and waits one second, and most tests then pair each navigation click with a
 * one-second wait before reading the gun name and price labels.
 */
using UnityEngine;
using Xunit;

public class WeaponSelectionTests : SceneTest
{
	public WeaponSelectionTests() : base("Menu") { }

	/// <summary>
	/// Cash defaults to 0, so any purchase of a priced gun fails.
	/// </summary>
	static void Open(int cash = 0)
	{
		PlayerPrefs.SetInt("totalcash", cash);
		Run("click StoreButton", "wait 1");
	}

	/// <summary>
	/// Reads the first TextMesh under gunNames, which holds the name of the gun in view.
	/// </summary>
	static string GunName() { return Find("gunNames").GetComponentsInChildren<TextMesh>()[0].text; }

	[Fact]
	public void OpeningSlidesToTheSavedGunOrTheRecommendedOne()
	{
		// A saved selectedWeapon of 2 opens on MK11 with the strip moved by 32 from -0.81, which
		// is 16 per index, and a recommended weapon of 3 then leads to Hawk instead.
		PlayerPrefs.SetInt("selectedWeapon", 2);
		Open();
		Assert.Equal("MK11", GunName());
		Assert.Equal(-0.81f - 32, Find("allGuns").transform.localPosition.x, 3);
		Run("click BackButton");
		GameConstants.recommendedWeapon = 3;
		Run("click StoreButton", "send WeaponSelection showRecommendedGun 3", "wait 1");
		Assert.Equal("Hawk", GunName());
	}

	[Fact]
	public void NavigationShowsEachGunAndHidesTheButtonAtEachEnd()
	{
		// The store opens on Rifle at the right end, so RightNavButton is hidden. Four left steps
		// pass Dragonov, locked at 15,000 with its own power bars, and end on Mini with
		// LeftNavButton hidden. Four right steps return to the owned Rifle, which shows no Buy or
		// Locked controls.
		Open();
		Assert.Null(Find("RightNavButton"));
		Run("click LeftNavButton", "wait 1");
		Assert.Equal("Dragonov", GunName());
		Assert.Equal("15,000", Text("text_Cost"));
		Assert.NotNull(Find("Locked"));
		Assert.NotNull(Find("powerBars_Dragonov"));
		Assert.Null(Find("powerBars_Rifle"));
		Run("click LeftNavButton", "wait 1", "click LeftNavButton", "wait 1", "click LeftNavButton", "wait 1");
		Assert.Equal("Mini", GunName());
		Assert.Null(Find("LeftNavButton"));
		for (int i = 0; i < 4; i++) Run("click RightNavButton", "wait 1");
		Assert.Null(Find("BuyButton"));
		Assert.Null(Find("Locked"));
		Assert.Null(Find("RightNavButton"));
		Assert.NotNull(Find("LeftNavButton"));
	}

	[Fact]
	public void BuyingWithEnoughCashPaysOwnsAndSelectsTheGun()
	{
		// Dragonov costs 15,000, so 20,000 leaves 5,000, and the gun is stored as owned in weapon1
		// and becomes selectedWeapon 1.
		Open(20000);
		Run("click LeftNavButton", "wait 1", "click BuyButton");
		Assert.Equal(5000, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal("5,000", Text("text_total_cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("weapon1"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedWeapon"));
		Assert.Null(Find("Locked"));
		Assert.Null(Find("BuyButton"));
	}

	[Fact]
	public void BuyingShortOfCashChangesNothingAndOffersMoreCash()
	{
		// With 14,999, one short of the price, nothing is paid or owned; CashOkButton closes the
		// dialog and GetCashButton leads to the cash shop.
		Open(14999);
		Run("click LeftNavButton", "wait 1", "click BuyButton");
		Assert.Equal(14999, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(0, PlayerPrefs.GetInt("weapon1"));
		Run("click CashOkButton");
		Assert.Null(Find("NotEnoughCoinsDialog"));
		Run("click BuyButton", "click GetCashButton");
		Assert.NotNull(Find("MoreScene"));
	}

	[Fact]
	public void UnpaidGunPassUnlocksNothingAndLeavesTheButtonsWorking()
	{
		Open();
		// Each unpaid attempt logs its own not-paid line, so two clicks give two lines and the
		// button still works.
		Run("click GunPassButton");
		Assert.Equal(0, PlayerPrefs.GetInt("unlock_all"));
		Assert.Equal(0, PlayerPrefs.GetInt("weapon1"));
		Run("click GunPassButton");
		Assert.Equal(2, Printed.Split("unlock_all: not paid").Length - 1);
	}

	[Fact]
	public void PaidGunPassOwnsEveryGunAndHidesTheBuyControls()
	{
		Open();
		GSSInAppPurchases.answerPaid = true;
		// Once paid, every entry of Scenes.Guns is owned under weapon0, weapon1 and so on, and the
		// pass and buy controls stay gone after moving to another gun.
		Run("click GunpassBuyButton", "click GunPassButton");
		Assert.All(Scenes.Guns, (g, i) => Assert.Equal(1, PlayerPrefs.GetInt("weapon" + i)));
		Assert.Equal(1, PlayerPrefs.GetInt("unlock_all"));
		Assert.Null(Find("GunPassButton"));
		Assert.Null(Find("text_Buy"));
		Run("click LeftNavButton", "wait 1");
		Assert.Null(Find("BuyButton"));
	}

	[Fact]
	public void WatchingTheVideoAddsCash()
	{
		// The video reward adds 1,000, so 500 becomes 1,500 in both the label and the pref.
		Open(500);
		Run("click WatchVideoAdButton");
		Assert.Equal("1,500", Text("text_total_cash"));
		Assert.Equal(1500, PlayerPrefs.GetInt("totalcash"));
	}

	[Fact]
	public void BackHandsTheGunToTheGameAndResetsTheScreen()
	{
		Open();
		// Browsing to the unbought Dragonov does not change the choice, so Back passes Rifle with
		// 2 points and 13 kill power, shows an ad and returns to MainMenu; reopening starts again
		// at Rifle and -0.81.
		Run("click LeftNavButton", "wait 1", "click BackButton");
		Assert.Equal(("Rifle", 2, 13), (GameConstants.SelectedWeaponName, GameConstants.SelectedWeaponPoints, GameConstants.SelectedWeaponKillPower));
		Assert.NotNull(Find("MainMenu"));
		Assert.Contains("ad shown in slot 1", Printed);
		Run("click StoreButton");
		Assert.Equal("Rifle", GunName());
		Assert.Equal(-0.81f, Find("allGuns").transform.localPosition.x, 3);
	}

	[Fact]
	public void BackReturnsToLevelSelectionWhenOpenedFromThere()
	{
		// Opening the store through SceneSwitcher with LevelSelectionGUI as the caller makes
		// playButton_OnClickListener return to level selection.
		Run("click PlayButton", "send SceneSwitcher LoadWeaponSelectionScene LevelSelectionGUI", "send WeaponSelection playButton_OnClickListener");
		Assert.NotNull(Find("LevelSelectionGUI"));
	}

	[Fact]
	public void AndroidBackClosesTheCashDialogElseLeaves()
	{
		Application.platform = RuntimePlatform.Android;
		Open();
		// On Android the first Escape only closes the not-enough-cash dialog and stays in the
		// store, and the second leaves for MainMenu.
		Run("click LeftNavButton", "wait 1", "click BuyButton", "key Escape");
		Assert.Null(Find("NotEnoughCoinsDialog"));
		Assert.NotNull(Find("WeaponSelection"));
		Run("key Escape");
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void MoreCashOpensTheCashScreen()
	{
		Open();
		// MoreCashButton replaces the store with MoreScene.
		Run("click MoreCashButton");
		Assert.NotNull(Find("MoreScene"));
		Assert.Null(Find("WeaponSelection"));
	}
}
