using UnityEngine;
using Xunit;

/// <summary>
/// Unlocking goats and themes with points, videos and a share; the unlock-all offers.
/// </summary>
public class UnlockTests : MenuTest
{
	[Fact]
	public void GoatBoughtWithPoints()
	{
		ToMenu();
		PlayerPrefs.SetInt("TotalPointsScored", 25000);
		ToGoatSelection();
		TapWait("NextButton", 3);
		Assert.Equal("10000", Text("GoatPrice"));
		// The buy button buys the goat on show.
		TapWait("NextButton", 3);
		Assert.Equal("20000", Text("GoatPrice"));
		TapWait("BuyButton", 1);
		Assert.Equal(3, PlayerPrefs.GetInt("EnabledGoat"));
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalPointsScored"));
		Assert.Equal("5000", Text("GoatPoints"));
		Assert.Null(Find("BuyButton"));
		// The lower goats are owned then: nothing buys or shares them again.
		TapWait("PrevButton", 3);
		Assert.Null(Find("BuyButton"));
		Assert.Null(Find("ShareButton"));
		TapWait("PrevButton", 3);
		Assert.Null(Find("BuyButton"));
	}

	[Fact]
	public void ThemesOpenWithPointsWithoutSpendingThem()
	{
		ToMenu();
		TapWait("PlayButton", 3);
		Assert.NotNull(Find("CityIndicator"));
		Assert.Equal(0, PlayerPrefs.GetInt("EnabledTheme"));
		TapWait("ThemeSelectionBackButton", 4);
		PlayerPrefs.SetInt("TotalPointsScored", 10000);
		TapWait("PlayButton", 3);
		TapWait("AllThemesClose", 1);
		Assert.Equal(2, PlayerPrefs.GetInt("EnabledTheme"));
		Assert.Equal(10000, PlayerPrefs.GetInt("TotalPointsScored"));
		TapWait("RightArrow", 1);
		TapWait("CityThemeButton", 3);
		Assert.NotNull(Find("TimeTrialButton"));
	}

	[Fact]
	public void VideoCountsDownTowardGoatThree()
	{
		ToMenu();
		ToGoatSelection();
		TapWait("NextButton", 3);
		TapWait("NextButton", 3);
		Assert.Equal("5", Text("VideoCount"));
		TapWait("VideoButton3", 1);
		Assert.Contains("[ad] unity video completed", output);
		Assert.Equal("4", Text("VideoCount"));
		Assert.Equal(4, PlayerPrefs.GetInt("WatchVideoTo5"));
	}

	[Fact]
	public void ShareEnablesGoatTwo()
	{
		ToMenu();
		ToGoatSelection();
		TapWait("NextButton", 3);
		TapWait("ShareButton", 1);
		Assert.Contains("[share] Goat", output);
		Assert.Equal(2, PlayerPrefs.GetInt("EnabledGoat"));
		Assert.Null(Find("ShareButton"));
	}

	[Fact]
	public void VideoOnTheMenuAndGoatPageAddsFiveHundred()
	{
		ToMenu();
		TapWait("WatchVideoButton", 1);
		Assert.Contains("[toast] 500 Coins Added Successfully", output);
		Assert.Equal(550, PlayerPrefs.GetInt("TotalPointsScored"));
		ToGoatSelection();
		TapWait("GoatWatchVideoButton", 1);
		Assert.Equal("1050", Text("GoatPoints"));
	}

	[Fact]
	public void UnlockRules()
	{
		// Not enough points: the buy button opens the store.
		ToMenu();
		ToGoatSelection();
		TapWait("NextButton", 3);
		TapWait("BuyButton", 3);
		Assert.NotNull(Find("NoAdsButton"));
		TapWait("StoreCloseButton", 4);

		// The last video enables the goat it counts for; without a connection nothing is shared.
		PlayerPrefs.SetInt("WatchVideoTo7", 1);
		EngineHost.Reachability = NetworkReachability.NotReachable;
		TapWait("NextButton", 3);
		TapWait("ShareButton", 1);
		Assert.Equal(1, PlayerPrefs.GetInt("EnabledGoat"));
		EngineHost.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		TapWait("NextButton", 3);
		TapWait("NextButton", 3);
		TapWait("VideoButton4", 1);
		Assert.Equal(4, PlayerPrefs.GetInt("EnabledGoat"));
		Assert.Equal("", Text("VideoCount"));
		Assert.Null(Find("VideoButton4"));

		// The offers: the third visit to goat selection, the second to the theme page.
		TapWait("GoatSelectionBackBtn", 3);
		Assert.NotNull(Find("AllThemesBuy"));
		TapWait("AllThemesClose", 1);
		TapWait("VillageThemeButton", 3);
		TapWait("TimeTrialButton", 4);
		Assert.NotNull(Find("AllGoatsBuy"));
		TapWait("AllGoatsClose", 1);
		Assert.Null(Find("AllGoatsBuy"));
		TapWait("NextButton", 3);
		Assert.Equal("GoatName2", Find("GoatName").GetComponent<GUITexture>().texture.name);

		// With every theme owned, the theme page offers none.
		PlayerPrefs.SetInt("EnabledTheme", 3);
		PlayerPrefs.SetInt("tSelectionIndex", 1);
		TapWait("GoatSelectionBackBtn", 3);
		Assert.Null(Find("AllThemesBuy"));
		Assert.Null(Find("UnlockAllThemesButton"));
	}
}
