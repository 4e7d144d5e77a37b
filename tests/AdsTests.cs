/*
 * Drives AdsManager through the GameTest harness and checks two things: the lines it writes to
 * output and the points saved in PlayerPrefs. The tests cover promo codes, page ads, placement and
 * delay rules, rewarded-video fallbacks, rate and share dialogs, more-games installs and the
 * install-count report. Tests that need other settings call Settings before they boot, so the
 * edited XML is already registered when the game first loads it. The checks filter output by a
 * prefix such as "[ad]" or "[toast]" and compare whole sequences, so order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Ads and rewards: AdsManager as the pages and the device drive it, from LoadingScene.
/// </summary>
public class AdsTests : GameTest, IDisposable
{
	TextAsset settings;

	AdsManager Ads { get { return AdsManager.Instance; } }

	// The shipped settings with texts replaced (pairs of old and new), read in place of the file.
	void Settings(params string[] changes)
	{
		string xml = Resources.Load<TextAsset>("AdsSettings").text;
		for (int i = 0; i < changes.Length; i += 2)
		{
			// Fails at once if the old text is no longer in the shipped file, so a replacement
			// can't silently do nothing.
			Assert.Contains(changes[i], xml);
			xml = xml.Replace(changes[i], changes[i + 1]);
		}
		settings = new TextAsset(xml);
		EngineHost.RegisterResource("AdsSettings", settings);
	}

	/// <summary>
	/// Because the class lists IDisposable again, the interface call made after each test reaches
	/// this method rather than GameTest's non-virtual Dispose. That way the edited settings asset
	/// is destroyed before the harness restores output and deletes the prefs file.
	/// </summary>
	public new void Dispose()
	{
		UnityEngine.Object.DestroyImmediate(settings);
		base.Dispose();
	}

	// The game's start, kept in LoadingScene: without the loading page the goat menu (its own
	// tests) does not load and join in.
	void Start()
	{
		Boot();
		UnityEngine.Object.DestroyImmediate(Find("LoadingPage"));
		Wait(0.1f);
	}

	int Points { get { return PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored); } }

	[Fact]
	public void PromoCodeIsGrantedOnceAndAWrongOneRefused()
	{
		Start();
		foreach (string code in new[] { "goatfree", "GOATFREE", "GOATFRE" })
		{
			Ads.ShowPromoPopup();
			CaltaVoLibHandler.Answer(code);
		}
		// The upper-case second entry is refused as already used, so it counts as the same code as
		// the first. Only the third, which really differs, is reported as invalid.
		Assert.Equal(new[] { "[toast] Promo code applied successfully", "[toast] Promo code is valid for one time", "[toast] Invalid code entered" }, output.Where(l => l.StartsWith("[toast]")));
		// Only the first, accepted code adds points.
		Assert.Equal(500, Points);
	}

	[Fact]
	public void PagesShowTheirAds()
	{
		Start();
		Ads.SetStatus(ReachedPage.Menu);
		// A repeated Menu status is logged to analytics again, as the expected list shows two Menu
		// lines.
		Ads.SetStatus(ReachedPage.Menu);
		Ads.SetStatusWithDelay(ReachedPage.InGame, 2.5f, 1);
		// 2.6 s is just past the 2.5 s delay. The expected order shows the Admob request coming
		// before the InGame analytics line and the show coming after it.
		Wait(2.6f);
		Ads.SetStatusWithDelay(ReachedPage.LevelComplete, Ads.levelCompleteAdDelay, 1);
		// This passes only while levelCompleteAdDelay stays within the 1.1 s waited here.
		Wait(1.1f);
		Assert.Equal(new[] { "[sign-in]", "[analytics] firebase Menu", "[analytics] firebase Menu", "[ad] admob interstitial requested", "[analytics] firebase InGame 1", "[ad] admob interstitial shown", "[analytics] firebase LevelComplete 1" },
			output.Where(l => l.StartsWith("[ad]") || l.StartsWith("[sign-in]") || l.StartsWith("[analytics] firebase")));
	}

	[Fact]
	public void PlacementRules()
	{
		// Cutting the ad-to-ad delay from 30 to 1 second lets the 1.1 s waits below cover it. The
		// Admob placement list also loses its last entry.
		Settings("<AdToAdDelay>30<", "<AdToAdDelay>1<", "<AdmobPlacements>1,3,4<", "<AdmobPlacements>1,3<");
		// On the goat menu, whose remove-ads button buys through its Purchaser.
		Boot();
		// Waiting twelve seconds lets the boot reach the goat menu. The output is then cleared, so
		// only the lines that follow are checked.
		Wait(12);
		output.Clear();
		// LevelComplete is in both lists: Admob (requested in game), then the others, in turn.
		Ads.SetStatus(ReachedPage.InGame, 1);
		Ads.SetStatus(ReachedPage.LevelComplete, 1);
		Ads.SetStatus(ReachedPage.LevelComplete, 1);
		Assert.Equal(new[] { "[ad] admob interstitial requested", "[ad] admob interstitial shown", "[ad] unity video shown" }, output.Where(l => l.StartsWith("[ad]")));
		// LevelFail is the others' only: they wait the ad-to-ad delay.
		output.Clear();
		Ads.SetStatus(ReachedPage.LevelFail);
		// Right after the previous ad, the ad-to-ad delay has not passed, so neither a show nor a
		// request is written.
		Assert.DoesNotContain(output, l => l.StartsWith("[ad]"));
		Wait(1.1f);
		Ads.SetStatus(ReachedPage.LevelFail);
		Assert.Equal(new[] { "[ad] unity video shown" }, output.Where(l => l.StartsWith("[ad]")));
		// After the no-ads purchase no ad is shown or requested.
		output.Clear();
		// This is set before the tap so that the purchase the button starts goes through.
		AppStore.Pays = true;
		Tap("RemoveAdsButton");
		foreach (ReachedPage page in new[] { ReachedPage.InGame, ReachedPage.LevelComplete, ReachedPage.LevelFail, ReachedPage.Menu })
			Ads.SetStatus(page, 1);
		Wait(1.1f);
		Assert.DoesNotContain(output, l => l.StartsWith("[ad]"));
	}

	[Fact]
	public void AdmobFirstAndTheFallbackWhenNoVideoLoads()
	{
		Settings("<IsUnityVideoOnTop>true<", "<IsUnityVideoOnTop>false<");
		Start();
		Ads.ShowRewardedVideo(RewardType.Coins);
		// The second request is made with no network. Admob then fails to load, and the expected
		// lines show Unity and then Vungle being tried in that order.
		EngineHost.Reachability = NetworkReachability.NotReachable;
		Ads.ShowRewardedVideo(RewardType.Coins);
		Assert.Equal(new[] { "[ad] admob video requested", "[ad] admob video shown", "[ad] admob video completed",
			"[ad] admob video requested", "[ad] admob video not loaded", "[ad] unity video not available", "[ad] vungle video not available" }, output.Where(l => l.StartsWith("[ad]")));
		// Only the first, completed video rewards, so points stay at one grant.
		Assert.Equal(500, Points);
	}

	[Fact]
	public void RateAndShareAtTheirLevelsAndTheRateBonusOnce()
	{
		Start();
		Ads.ShowRateDialog(1);
		Ads.ShowShareDialog(2);
		// Level 1 for rating and level 2 for sharing are not levels where a dialog appears.
		Assert.DoesNotContain(output, l => l.StartsWith("[dialog]"));
		Ads.ShowShareDialog(3);
		CaltaVoLibHandler.Answer("no");
		// Declining the share dialog grants nothing.
		Assert.Equal(0, Points);
		Ads.ShowShareDialog(6);
		CaltaVoLibHandler.Answer("Share");
		Assert.Contains("[share] Goat", output);
		Ads.ShowRateDialog(2);
		CaltaVoLibHandler.Answer("yes");
		Assert.Contains("[url] market://details?id=com.example.goat", output);
		Assert.Equal(200, Points);
		output.Clear();
		// Once the rate bonus has been given, the dialog is not shown at all: output stays empty
		// and the points don't change.
		Ads.ShowRateDialog(5);
		CaltaVoLibHandler.Answer("yes");
		Assert.Empty(output);
		Assert.Equal(200, Points);
	}

	[Fact]
	public void MoreGamesAndTheirInstallCoins()
	{
		// On the goat menu, which holds both more-games buttons.
		Boot();
		Wait(12);
		Tap("MoreGamesButton");
		Assert.Contains("[url] market://search?q=pub:ExampleGames", output);
		// The button is found before it is tapped so that its activeSelf can be checked after the
		// install reward.
		GameObject button = Find("MoreGameButton");
		Tap("MoreGameButton");
		Assert.Contains("[url] market://details?id=com.example.goat.runner", output);
		CaltaVoLibHandler.InstalledPackages = new HashSet<string> { "com.example.goat.runner" };
		// Two pause and resume cycles with the package installed must reward only once: a single
		// toast, one grant and the button hidden.
		for (int i = 0; i < 2; i++)
		{
			EngineHost.ApplicationPause(true);
			EngineHost.ApplicationPause(false);
		}
		Assert.Single(output, "[toast] Thank you for installing, You have earned 200 coins");
		Assert.Equal(250, Points);
		Assert.False(button.activeSelf);
		Assert.Equal("com.example.goat.runner", PlayerPrefs.GetString("DownloadedGames"));
	}

	[Fact]
	public void InstallCountIsSavedOnlyWhenReported()
	{
		// Binding to port 0 gets a free port from the system. Stopping at once leaves nothing
		// listening there, so the first report fails.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Settings("http://localhost:8080/", "http://localhost:" + port + "/");
		Start();
		WaitFor("Download count couldn't be increased");
		// A failed report saves no key, which lets the next start try again.
		Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));
		// The next start tries again, and this time the report arrives.
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		string asked = null;
		// The listener records the path and query of the first request and closes the response.
		// Because the status is never set, the reply is a success.
		listener.GetContextAsync().ContinueWith(t => { asked = t.Result.Request.RawUrl; t.Result.Response.Close(); });
		// This simulates a second launch without the constructor's prefs reset. The expected
		// Increased value in prefs is what shows the saved value from the failed run being
		// followed by the new one.
		EngineHost.Reset();
		Start();
		WaitFor("Download count increased Successfully");
		listener.Stop();
		Assert.Equal("/gamedownload/installcount.php?gamesid=com.example.goat", asked);
		Assert.Equal("Increased", PlayerPrefs.GetString("CountIncreasedOnInstall"));
	}

	/// <summary>
	/// Polls up to 200 times, sleeping 25 ms each time, for about 5 s in all. Each pass steps the
	/// engine so that a coroutine waiting on a finished background request can go on and write its
	/// line. The final Assert reports a timeout as a failure.
	/// </summary>
	void WaitFor(string line)
	{
		for (int i = 0; i < 200 && !output.Contains(line); i++)
		{
			Thread.Sleep(25);
			EngineHost.Step();
		}
		Assert.Contains(line, output);
	}
}
