/*
 * Loads the Menu scene and checks the main menu: first-run defaults in PlayerPrefs, buttons that
 * switch screens or open links, Google Play sign-in and achievements, the rating dialog driven by
 * the rateus pref, and the Android back key. Tests that change PlayerPrefs or Application.platform
 * reload the menu with load Menu, so the new values take effect on the next start.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	public MenuTests() : base("Menu") { }

	[Fact]
	public void StartSavesFirstRunDefaultsAndKeepsAdMob()
	{
		// Only the constructor's load has run, so these are the values the menu writes on a first
		// start.
		Assert.Equal("Rifle", PlayerPrefs.GetString("Selected Gun"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("l1m1"), PlayerPrefs.GetInt("l2m1"), PlayerPrefs.GetInt("l3m1") });
		Assert.Equal("Level1", PlayerPrefs.GetString("selectedLevel"));
		Assert.True(Find("ConsoliAds").activeSelf);
		Assert.Contains("[ads] screen: MainMenu", Printed);
		// The AdMob object must still exist after the switch to Level1.
		Run("load Level1");
		Assert.NotNull(Find("AdMob"));
	}

	[Fact]
	public void PlayOpensLevelSelectionAndStoreOpensWeaponSelection()
	{
		Run("click PlayButton");
		Assert.NotNull(Find("LevelSelectionGUI"));
		Assert.Null(Find("MainMenu"));
		Run("load Menu", "click StoreButton");
		Assert.NotNull(Find("WeaponSelection"));
	}

	[Fact]
	public void LinkButtonsOpenTheirAddresses()
	{
		// PolicyButton and the PolicyButtonClicked message each open the privacy policy once,
		// hence a count of two, and off Android RateUs opens no store link.
		Run("click MoreButton", "click FBlike", "click PolicyButton", "send MainMenu PolicyButtonClicked", "click RateUsButton");
		Assert.Contains("[open url] " + AdNetworkID_Android.MORE_APPS_URL, Printed);
		Assert.Contains("[open url] https://www.facebook.com/ExampleStudio", Printed);
		Assert.Equal(2, Printed.Split("privacy-policy").Length - 1);
		Assert.DoesNotContain("market://details", Printed);
		Application.platform = RuntimePlatform.Android;
		Run("click RateUsButton");
		Assert.Contains("[open url] market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, Printed);
	}

	[Fact]
	public void AchievementsAskForSignInUntilSignedIn()
	{
		// The first click while signed out only signs in, and the second, now signed in, shows the
		// achievements.
		Run("click Achivements");
		Assert.True(GooglePlayCenterWrapper.isSignedIn());
		Assert.DoesNotContain("achievements shown", Printed);
		Run("click Achivements");
		Assert.Contains("achievements shown", Printed);
	}

	[Fact]
	public void GameCenterButtonSignsInOnlyWhenSignedOutAndSignInShowsAchievements()
	{
		// Two clicks give a single sign-in message because the second finds the player signed in;
		// the Split slice counts occurrences.
		Run("click GCLogin", "click GCLogin");
		Assert.Single(Printed.Split("signed in")[1..]);
		Run("send MainMenu onSignInSucceededEventListener");
		Assert.Contains("achievements shown", Printed);
	}

	[Fact]
	public void RatingDialogBlocksTheMenuUntilClosed()
	{
		// A rateus value of 1 shows the dialog on load, and it holds Play back until button_bug
		// closes it and resets rateus to 0.
		PlayerPrefs.SetInt("rateus", 1);
		Run("load Menu", "click PlayButton");
		Assert.True(Find("RatingDialog").activeSelf);
		Assert.NotNull(Find("MainMenu"));
		Run("click button_bug");
		Assert.Null(Find("RatingDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Run("click PlayButton");
		Assert.Null(Find("MainMenu"));
	}

	[Fact]
	public void LikeItRecordsTheRatingAndOpensTheStorePage()
	{
		// button_likeit stores -1, so the dialog stays hidden on later loads.
		PlayerPrefs.SetInt("rateus", 1);
		Application.platform = RuntimePlatform.Android;
		Run("load Menu", "click button_likeit");
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("market://details", Printed);
		Run("load Menu");
		Assert.Null(Find("RatingDialog"));
	}

	[Fact]
	public void RateUsTwoIsClearedWithoutShowingTheDialog()
	{
		// A stored 2 is reset to 0 and the dialog is not shown.
		PlayerPrefs.SetInt("rateus", 2);
		Run("load Menu");
		Assert.Null(Find("RatingDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void AndroidBackClosesTheRatingDialogElseShowsTheExitAd()
	{
		PlayerPrefs.SetInt("rateus", 1);
		Application.platform = RuntimePlatform.Android;
		// The first back press closes the open rating dialog without the exit ad, and the second,
		// with no dialog open, shows the exit ad.
		Run("load Menu", "key Escape");
		Assert.Contains("CreateExitDialog()", Printed);
		Assert.Null(Find("RatingDialog"));
		Assert.DoesNotContain("exit ad", Printed);
		Run("key Escape");
		Assert.Contains("[ads] exit ad shown", Printed);
	}
}
