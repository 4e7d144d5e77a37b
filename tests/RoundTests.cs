using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The time-trial round: tasks, timer, level complete, time up, pause, retry and home.
/// </summary>
public class RoundTests : GameTest
{
	/// <summary>
	/// A round as the goat menu starts it (goat 2, time trial, the theme), on the scene the loading
	/// page loads again when its bar is full; then OK on the task page.
	/// </summary>
	protected void StartRound(string scene = "Village_Theme", bool tutorialDone = true)
	{
		GlobalVariables.g_iCurrentGoatSelected = 2;
		GlobalVariables.mGamePlayMode = eGAMEPLAY_MODE.TIMETRAIL;
		GlobalVariables.mGameTheme = scene == "Village_Theme" ? eGAME_THEME.VILLAGE : eGAME_THEME.JUNGLE;
		if (tutorialDone)
			PlayerPrefs.SetInt("tutorialIndex", 1);
		Boot(scene);
		Wait(8);
		Tap("TaskOk");
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	[Fact]
	public void RoundWonAddsScoreAndTimeBonusAndGoesToTheNextTask()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 1000);
		StartRound();
		Tap("TaskArrow");
		Wait(1);
		Assert.Equal("0 / 1", Text("InGameTask1"));
		Assert.Equal("", Text("InGameTask2"));
		Program.Hold("UpArrow", 0.1f);
		Wait(4);

		Assert.NotNull(Find("LevelComplete"));
		Assert.Equal("20", Text("LC_ScoreDisplay"));
		int bonus = int.Parse(Text("LC_BonusDisplay"));
		Assert.InRange(bonus, 280, 300);
		Assert.Equal(1000 + 20 + bonus, PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal(1, PlayerPrefs.GetInt("taskIndex"));
		Tap("LC_Next");
		Assert.Contains("[scene] LoadingScene", output);
		Assert.True(GoatMenuHandler.isRetryPress);
		Assert.Equal("GoatSelectionScene", GlobalVariables.g_sSceneToBeLoaded);
	}

	[Fact]
	public void RoundLostWhenTheTimerRunsOut()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 1000);
		StartRound("Jungle_Theme");
		Assert.Equal("01:00", Text("Timer"));
		Wait(62);

		Assert.NotNull(Find("TimeOut"));
		Assert.Equal("0", Text("TU_ScoreDisplay"));
		Assert.Equal(1000 + int.Parse(Text("TU_TotalDisplay")), PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal(0, PlayerPrefs.GetInt("taskIndex_Jungle"));
		Tap("TU_Home");
		Wait(0.5f);
		Assert.Contains("[scene] LoadingScene", output);
		Assert.False(GoatMenuHandler.isRetryPress);
	}
}
