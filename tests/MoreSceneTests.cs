/*
 * Checks the cash shop reached from Menu through Store and More Cash: the shown totals, paid and
 * unpaid cash offers, and the way back to weapon selection. The constructor seeds 700 cash and 3
 * unlocked levels before opening the screen and waits 0.1 s, so every test starts on that screen.
 */
using UnityEngine;
using Xunit;

public class MoreSceneTests : SceneTest
{
	public MoreSceneTests() : base("Menu")
	{
		PlayerPrefs.SetInt("totalcash", 700);
		PlayerPrefs.SetInt("unlockedlevels", 3);
		Run("click StoreButton", "click MoreCashButton", "wait 0.1");
	}

	[Fact]
	public void ShowsCashAndLevels()
	{
		Assert.Equal("700", Text("text_total_cash"));
		Assert.Equal("3", Text("text_total_rank"));
	}

	[Fact]
	public void UnpaidOfferAddsNothing()
	{
		// The flag is raised first, so the test can check that an unpaid purchase clears it.
		GameConstants.purchasingWeapon = true;
		Run("click Offer2");
		Assert.Contains("[store] purchase of " + AdNetworkID_Android.PACKAGE_NAME + ".offer2: not paid", Printed);
		Assert.Equal(700, PlayerPrefs.GetInt("totalcash"));
		Assert.False(GameConstants.purchasingWeapon);
	}

	[Fact]
	public void PaidOffersAddTheirCash()
	{
		GSSInAppPurchases.answerPaid = true;
		Run("click Offer1", "click Offer2", "click Offer3", "click Offer4");
		// The four offers add 15,000, 50,000, 90,000 and 180,000, so 700 becomes 335,700, shown
		// with a thousands separator.
		Assert.Equal(700 + 15000 + 50000 + 90000 + 180000, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal("335,700", Text("text_total_cash"));
	}

	[Fact]
	public void BackAndAndroidBackReturnToWeaponSelection()
	{
		Run("click Back Btn");
		Assert.NotNull(Find("WeaponSelection"));
		Application.platform = RuntimePlatform.Android;
		Run("click MoreCashButton", "wait 0.1", "key Escape");
		Assert.NotNull(Find("WeaponSelection"));
		Assert.Null(Find("MoreScene"));
	}
}
