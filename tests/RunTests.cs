using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	// As free roam leaves it: the run scene of the theme and the goat chosen.
	void FreeRoam(string scene, int goat)
	{
		GlobalVariables.mGamePlayMode = eGAMEPLAY_MODE.FREE_ROAM;
		GlobalVariables.mGameTheme = scene == "Game" ? eGAME_THEME.VILLAGE : eGAME_THEME.JUNGLE;
		GlobalVariables.g_iCurrentGoatSelected = goat;
		Boot(scene);
	}

	[Fact]
	public void RunEndsKeepingCoinsAndBestDistanceAndTriesAgain()
	{
		FreeRoam("GameJungle", 3);
		Wait(22f);
		Assert.Equal("5", Text("CoinsCollected"));
		Assert.Equal(5, PlayerPrefs.GetInt("TotalPointsScored"));
		Assert.Equal(Text("DistanceTravelled"), PlayerPrefs.GetInt("BestDistanceNSR").ToString());
		Tap("TryAgainReset");
		Wait(2f);
		Assert.Equal(new[] { "[scene] LoadingScene", "[scene] GameJungle" }, output.Where(l => l.StartsWith("[scene]")).Skip(3).Take(2));
	}

	[Fact]
	public void CoinsSaveMeLanesAndTryAgainWithoutKey()
	{
		FreeRoam("Game", 1);
		Wait(11f);
		Assert.Equal("Coins : 5", Text("CoinsText"));
		Wait(5f);
		Assert.Equal("10", Text("KeysText"));
		float fell = Find("Player").transform.position.z;
		Tap("saveMePlay");
		Assert.Null(Find("SaveMeGUI"));
		Assert.Equal(9, PlayerPrefs.GetInt("KeysNumber"));
		Assert.InRange(fell - Find("Player").transform.position.z, 230f, 245f);
		Wait(4f);
		Assert.Null(Find("SaveMeGUI"));
		Assert.Null(Find("TryAgainGUI"));

		EngineHost.Acceleration = new Vector3(0.5f, 0f, 0f);
		Wait(1f);
		Program.Swipe("right");
		Program.Swipe("right");
		Assert.InRange(Find("Horse").transform.position.x, 20f, 27f);

		PlyerMStright.totalKeysNSR = 0;
		EngineHost.Acceleration = new Vector3(-0.19f, 0f, 0f);
		Wait(8f);
		Assert.NotNull(Find("TryAgainGUI"));
		Assert.Null(Find("SaveMeGUI"));
	}
}
