using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The goat menu's tests start here: boot to the menu, go to goat selection, tap and wait.
/// </summary>
public abstract class MenuTest : GameTest
{
	protected void TapWait(string name, float seconds)
	{
		Tap(name);
		Wait(seconds);
	}

	protected void ToMenu()
	{
		Boot();
		Wait(12);
	}

	// Play, the village theme and time trial: goat selection with goat 1.
	protected void ToGoatSelection()
	{
		TapWait("PlayButton", 3);
		TapWait("VillageThemeButton", 3);
		TapWait("TimeTrialButton", 4);
	}

	// A tap on the goat in the middle of goat selection.
	protected void TapGoat()
	{
		Program.Tap(new Vector2(740f, 200f));
		Wait(2);
	}

	// A new start of the program on the same saved values.
	protected void Restart()
	{
		string prefs = EngineHost.PrefsPath;
		EngineHost.Reset();
		EngineHost.PrefsPath = prefs;
		ToMenu();
	}
}

/// <summary>
/// Boot, the path from Play to a round, the back routes and the side pages.
/// </summary>
public class MenuTests : MenuTest
{
	[Fact]
	public void BootShowsTheMenuAndKeepsTheFirstRunValues()
	{
		ToMenu();
		Assert.Equal("GoatSelectionScene", Application.loadedLevelName);
		Assert.Single(output, "[scene] GoatSelectionScene");
		Assert.Equal(0.25f, Find("PlayButton").transform.position.y, 3);
		Assert.Equal("50", Text("MenuPoints"));
		Assert.Equal(new[] { 50, 1, 5, 7, 10, 1 }, new[] { "TotalPointsScored", "EnabledGoat", "WatchVideoTo5", "WatchVideoTo7", "WatchVideoTo10", "FreeModePurchased" }.Select(k => PlayerPrefs.GetInt(k)));

		PlayerPrefs.SetInt("TotalPointsScored", 700);
		Restart();
		Assert.Equal("700", Text("MenuPoints"));
	}

	[Fact]
	public void PlayThroughThemeModeAndGoatStartsTheTimeTrial()
	{
		ToMenu();
		PlayerPrefs.SetInt("EnabledGoat", 3);
		ToGoatSelection();
		TapWait("NextButton", 3);
		Assert.Equal("GoatName2", Find("GoatName").GetComponent<GUITexture>().texture.name);
		TapWait("NextButton", 3);
		TapGoat();
		Assert.Contains("[scene] LoadingScene", output);
		Assert.Equal("Village_Theme", Application.loadedLevelName);
		Assert.Equal(3, GlobalVariables.g_iCurrentGoatSelected);
	}

	[Fact]
	public void PagesRouteBackAndRefuseLockedChoices()
	{
		ToMenu();
		TapWait("PlayButton", 3);
		// A second tap while the strip still moves is refused.
		Tap("RightArrow");
		TapWait("RightArrow", 1);
		Assert.Equal(-0.81f, Find("Themes").transform.position.x, 3);
		TapWait("CityThemeButton", 3);
		Assert.Null(Find("TimeTrialButton"));
		TapWait("ThemeSelectionBackButton", 4);
		Assert.Equal(0.25f, Find("PlayButton").transform.position.y, 3);

		TapWait("PlayButton", 3);
		TapWait("AllThemesClose", 1);
		PlayerPrefs.SetInt("EnabledTheme", 2);
		TapWait("CityThemeButton", 3);
		TapWait("ModeCloseButton", 3);
		Assert.NotNull(Find("CityThemeButton"));
		TapWait("LeftArrow", 1);
		TapWait("JungleThemeButton", 3);
		TapWait("FreeRoamButton", 4);
		TapWait("NextButton", 3);
		TapGoat();
		Assert.Equal("GoatSelectionScene", Application.loadedLevelName);
		TapWait("GoatSelectionBackBtn", 3);
		Assert.Null(Find("PlayButton"));
		TapWait("JungleThemeButton", 3);
		TapWait("FreeRoamButton", 4);
		TapGoat();
		Assert.Equal("GameJungle", Application.loadedLevelName);

		// A retry from the round, as the round does it, once its loading page has closed.
		Wait(8);
		GoatMenuHandler.isRetryPress = true;
		Boot("GoatSelectionScene");
		Wait(12);
		Assert.NotNull(Find("GoatSelectionBackBtn"));
		Assert.Null(Find("PlayButton"));
	}

	[Fact]
	public void SoundSwitchIsKeptAcrossARestart()
	{
		ToMenu();
		TapWait("SettingsButton", 3);
		TapWait("SoundButton", 1);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOff", Find("SoundButton").GetComponent<GUITexture>().texture.name);
		TapWait("SettingsCloseButton", 4);
		Assert.Equal(0.25f, Find("PlayButton").transform.position.y, 3);

		Restart();
		Assert.Equal(0f, AudioListener.volume);
		TapWait("SettingsButton", 3);
		Assert.Equal("SoundOff", Find("SoundButton").GetComponent<GUITexture>().texture.name);
		TapWait("SoundButton", 1);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("ISSound"));
	}

	[Fact]
	public void GiftPageOpensOverTheMenuAndCloses()
	{
		ToMenu();
		TapWait("GiftButton", 2);
		TapWait("YoutubeButton", 0);
		Assert.Contains("Youtube", output);
		TapWait("GiftCloseButton", 3);
		Assert.Null(Find("YoutubeButton"));
		Assert.Equal(0.25f, Find("PlayButton").transform.position.y, 3);
	}

	[Fact]
	public void StoreOpenedFromGoatSelectionShowsPricesAndReturnsThere()
	{
		ToMenu();
		PlayerPrefs.SetString(AdsManager.Instance.productIds[0].id, "$0.99");
		ToGoatSelection();
		TapWait("GoatStoreButton", 3);
		Assert.Equal("$0.99", Find("NoAdsPrice").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Equal("BUY", Find("AllGoatsPrice").GetComponent<UnityEngine.UI.Text>().text);
		TapWait("StoreHomeButton", 4);
		Assert.Null(Find("NoAdsButton"));
		Assert.NotNull(Find("GoatSelectionBackBtn"));
	}

	[Fact]
	public void TheSelectedMenuGoatWalksAPathAfterItsIdleClips()
	{
		ToMenu();
		Wait(8);
		Assert.Contains("PATH", output);
		Assert.NotEqual(new Vector3(0f, 0f, Find("Goat1").transform.position.z), Find("Goat1").transform.position);
	}
}
