using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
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
		Assert.Equal(new[] { "[scene] LoadingScene", "[scene] GameJungle" }, output.Where(l => l.StartsWith("[scene]")).Skip(2).Take(2));
	}

	[Fact]
	public void CoinsSaveMeAndTryAgainWithoutKey()
	{
		PlayerPrefs.SetInt("KeysNumber", 2);
		FreeRoam("Game", 1);
		Wait(4.4f);
		Assert.Equal("Coins : 5", Text("CoinsText"));
		Wait(5f);
		Assert.Equal("2", Text("KeysText"));
		float fell = Find("Player").transform.position.z;
		Tap("saveMePlay");
		Assert.Null(Find("SaveMeGUI"));
		Assert.Equal(1, PlayerPrefs.GetInt("KeysNumber"));
		Assert.InRange(fell - Find("Player").transform.position.z, 230f, 245f);
		Wait(4f);
		Assert.Null(Find("SaveMeGUI"));
		Assert.Null(Find("TryAgainGUI"));

		PlyerMStright.totalKeysNSR = 0;
		EngineHost.Acceleration = new Vector3(-0.19f, 0f, 0f);
		Wait(8f);
		Assert.NotNull(Find("TryAgainGUI"));
		Assert.Null(Find("SaveMeGUI"));
		// Both falls of the run add its coins to the saved total once.
		Assert.Equal(int.Parse(Text("CoinsCollected")), PlayerPrefs.GetInt("TotalCoinsNSR"));
	}

	[Fact]
	public void TheLaneRiderStepsALaneAKeyWithinTheOuterLanes()
	{
		FreeRoam("Game", 1);
		Transform model = Find("LaneRiderModel").transform;
		Program.Hold("RightArrow", 0f);
		Assert.Equal(new Vector3(7f, 0f, 0f), model.localPosition);
		foreach (int lane in new[] { 0, -7, -7 })
		{
			Program.Hold("LeftArrow", 0f);
			Assert.Equal(new Vector3(lane, 0f, 0f), model.localPosition);
		}
	}

	[Fact]
	public void SwipeUpJumpsAnObstacleAndSwipeDownRollsUnderASlideObstacle()
	{
		FreeRoam("Game", 1);
		// The rider runs 90 a second in the middle lane.
		Wait(7.6f);
		Program.Swipe("up");
		Wait(0.5f);
		// Over the obstacle at z -900; one that is hit throws the rider back before it.
		Assert.InRange(Find("Player").transform.position.z, -880f, -840f);
		Wait(12.3f);
		Program.Swipe("down");
		Wait(1f);
		// Under the slide obstacle at z 300.
		Assert.InRange(Find("Player").transform.position.z, 320f, 380f);
	}
}
