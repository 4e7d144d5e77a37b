/*
 * Taps the store's product buttons and the menu's remove-ads button, then checks the saved rewards
 * with AppStore.Pays off and on. Unpaid taps leave a "[purchase] … : unpaid" line each and grant
 * nothing. Paid ones save their rewards, and after a restart the owned products' buttons are gone.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// In-app purchases through Purchaser: the store's buttons and the menu's remove-ads button.
/// </summary>
public class StoreTests : MenuTest
{
	/// <summary>
	/// Each name gets "Button" appended and half a second to answer.
	/// </summary>
	void TapProducts(params string[] buttons)
	{
		foreach (string b in buttons)
			TapWait(b + "Button", 0.5f);
	}

	[Fact]
	public void UnpaidPurchaseGrantsNothing()
	{
		ToMenu();
		TapWait("RemoveAdsButton", 0.5f);
		TapWait("StoreButton", 3);
		TapProducts("NoAds", "AllGoats", "AllThemes", "GoatsAndThemes");
		// Typed at the host, a purchase's answer is refused: only the app store gives it.
		Program.Command("send AdsManager PurchaseSuccess com.example.goat.allgoats");
		Program.Command("send AdsManager PurchasedNoAds");
		// Five matches the remove-ads tap plus the four product taps.
		Assert.Equal(5, output.FindAll(l => l.StartsWith("[purchase]") && l.EndsWith(": unpaid")).Count);
		Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));
		Assert.Equal(1, PlayerPrefs.GetInt("EnabledGoat"));
		Assert.Equal(0, PlayerPrefs.GetInt("EnabledTheme"));
	}

	[Fact]
	public void PaidPurchasesGrantTheirRewardsAndHideWhatIsOwned()
	{
		ToMenu();
		AppStore.Pays = true;
		TapWait("RemoveAdsButton", 0.5f);
		Assert.Equal("success", PlayerPrefs.GetString("NoAdsRequired"));
		TapWait("StoreButton", 3);
		TapProducts("AllThemes");
		Assert.Equal(new[] { 3, 1 }, new[] { PlayerPrefs.GetInt("EnabledTheme"), PlayerPrefs.GetInt("EnabledGoat") });
		TapProducts("AllGoats");
		Assert.Equal(5, PlayerPrefs.GetInt("EnabledGoat"));
		// Both values are set back so that GoatsAndThemes must raise each one itself.
		PlayerPrefs.SetInt("EnabledTheme", 1);
		PlayerPrefs.SetInt("EnabledGoat", 1);
		TapProducts("GoatsAndThemes");
		Assert.Equal(new[] { 3, 5 }, new[] { PlayerPrefs.GetInt("EnabledTheme"), PlayerPrefs.GetInt("EnabledGoat") });

		Restart();
		Assert.Null(Find("RemoveAdsButton"));
		TapWait("StoreButton", 3);
		// No Ads stays on sale in the store although its menu button is hidden.
		Assert.NotNull(Find("NoAdsButton"));
		Assert.Null(Find("AllGoatsButton"));
		Assert.Null(Find("AllThemesButton"));
		Assert.Null(Find("GoatsAndThemesButton"));
	}
}
