/*
 * Each test sets the saved values and globals the goat menu would leave, boots a round scene and
 * drives it by taps, waits and direct calls, then checks the on-screen texts and the saved values.
 * StartRound is the shared entry: goat 2, time trial, the theme from the scene name, and the task
 * page closed with OK. A won round adds its score and time bonus to the saved points and moves the
 * saved task index on, while a lost one changes neither. Next and Retry set
 * GoatMenuHandler.isRetryPress, and Home leaves it false.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// A time-trial round started as the goat menu starts it.
/// </summary>
public abstract class RoundTest : GameTest
{
	/// <summary>
	/// A round as the goat menu starts it (goat 2, time trial, the theme); then OK on the task page.
	/// </summary>
	protected void StartRound(string scene = "Village_Theme", bool tutorialDone = true)
	{
		GlobalVariables.g_iCurrentGoatSelected = 2;
		GlobalVariables.mGamePlayMode = eGAMEPLAY_MODE.TIMETRAIL;
		GlobalVariables.mGameTheme = scene == "Village_Theme" ? eGAME_THEME.VILLAGE : eGAME_THEME.JUNGLE;
		// A saved tutorialIndex of 1 marks the tutorial as done, so the round opens without its
		// steps.
		if (tutorialDone)
			PlayerPrefs.SetInt("tutorialIndex", 1);
		Boot(scene);
		// The task page is tapped only after 1.5 s, once it is on screen.
		Wait(1.5f);
		Tap("TaskOk");
	}
}

/// <summary>
/// The time-trial round: tasks, timer, level complete, time up, pause, retry and home.
/// </summary>
public class RoundTests : RoundTest
{
	[Fact]
	public void RoundWonAddsScoreAndTimeBonusAndGoesToTheNextTask()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 1000);
		StartRound();
		Tap("TaskArrow");
		Wait(1);
		Assert.Equal("0 / 1", Text("InGameTask1"));
		Assert.Equal("", Text("InGameTask2"));
		// A short press forward is enough here for the goat to reach the only target of the first
		// task.
		Program.Hold("UpArrow", 0.1f);
		Wait(4);

		Assert.NotNull(Find("LevelComplete"));
		Assert.Equal("20", Text("LC_ScoreDisplay"));
		int bonus = int.Parse(Text("LC_BonusDisplay"));
		// The 60 s timer at five points a second gives at most 300, and 280 allows for up to 4 s
		// used before the win.
		Assert.InRange(bonus, 280, 300);
		Assert.Equal(1000 + 20 + bonus, PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal(1, PlayerPrefs.GetInt("taskIndex"));
		Tap("LC_Next");
		Assert.Contains("[scene] LoadingScene", output);
		// With isRetryPress set, the menu reopens on goat selection and not on the Play page.
		Assert.True(GoatMenuHandler.isRetryPress);
		Assert.Equal("GoatSelectionScene", GlobalVariables.g_sSceneToBeLoaded);
	}

	[Fact]
	public void RoundLostWhenTheTimerRunsOut()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 1000);
		StartRound("Jungle_Theme");
		Assert.Equal("01:00", Text("Timer"));
		// Two seconds past the 60 s on the timer, so the time-up page is sure to be shown.
		Wait(62);

		Assert.NotNull(Find("TimeOut"));
		Assert.Equal("0", Text("TU_ScoreDisplay"));
		Assert.Equal("0", Text("TU_BonusDisplay"));
		Assert.Equal(1000, PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal(0, PlayerPrefs.GetInt("taskIndex_Jungle"));
		Tap("TU_Home");
		Wait(0.5f);
		Assert.Contains("[scene] LoadingScene", output);
		Assert.False(GoatMenuHandler.isRetryPress);
	}

	[Fact]
	public void EachThemeFinishesOnItsOwnTargetPatterns()
	{
		// Village enables its targets from the first on, the jungle from the last back; another
		// pattern (village 0 1 0 0, jungle 0 0 1 0) finishes only with all four done.
		var themes = new Dictionary<string, eOBJECT_TYPE[]> {
			{ "Village_Theme", new[] { eOBJECT_TYPE.FRUIT_SHOP, eOBJECT_TYPE.CART, eOBJECT_TYPE.BANANA_TREE, eOBJECT_TYPE.SUNFLOWER } },
			{ "Jungle_Theme", new[] { eOBJECT_TYPE.JUNGLE_GREENPLANT, eOBJECT_TYPE.JUNGLE_REDFLOWER, eOBJECT_TYPE.JUNGLE_BANANA_TREE, eOBJECT_TYPE.JUNGLE_SUNFLOWER } } };
		foreach (var theme in themes)
		{
			StartRound(theme.Key);
			GameplayManager game = GameplayManager.Instance;
			TaskHandler tasks = TaskHandler.Instance;
			for (int index = 0; index < 5; index++)
			{
				// Index 4 reuses task 1 but then drops one target, giving a pattern that must not
				// finish the round.
				PlayerPrefs.SetInt(theme.Key == "Jungle_Theme" ? "taskIndex_Jungle" : "taskIndex", index == 4 ? 1 : index);
				// TASK is emptied first, so resetTask builds each index from an empty list.
				tasks.TASK.Clear();
				tasks.resetTask();
				if (index == 4 && theme.Key == "Village_Theme")
					tasks.task1 = 0;
				else if (index == 4)
					tasks.task4 = 0;
				int[] targets = { tasks.task1, tasks.task2, tasks.task3, tasks.task4 };
				// The previous index left the game in GameWinState, so each pass starts from play
				// again.
				game.mGameState = eGAME_STATE.PlayState;
				for (int i = 0; i < 4; i++)
				{
					if (targets[i] == 0)
						continue;
					// Checked before each hit, so a win that came one target early would fail
					// here.
					Assert.Equal(eGAME_STATE.PlayState, game.mGameState);
					game.onObjectCollided(theme.Value[i], Vector3.zero);
				}
				Assert.Equal(index < 4 ? eGAME_STATE.GameWinState : eGAME_STATE.PlayState, game.mGameState);
			}
		}
	}

	[Fact]
	public void TimeBonusIsFivePointsASecondLeftOnComplete()
	{
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, 1000);
		StartRound();
		// The single step takes StepSeconds off, leaving 12.4 s: bonus 5 × 12.4 = 62, total 20 +
		// 62 = 82, saved 1000 + 82 = 1082.
		GameTimerHandler.Instance.mf_LevelCompleteTimer = 12.4f + EngineHost.StepSeconds;
		EngineHost.Step();
		GameplayManager.Instance.onObjectCollided(eOBJECT_TYPE.FRUIT_SHOP, Vector3.zero);
		Wait(2);
		Assert.Equal("62", Text("LC_BonusDisplay"));
		Assert.Equal("82", Text("LC_TotalDisplay"));
		Assert.Equal(1082, PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored));
	}

	[Fact]
	public void AfterTheLastTaskTheNextRoundStartsOverFromTheFirst()
	{
		// Index 3 is the last task, with a 02:30 timer. Winning it saves 4, and the next round
		// shows the first task's 01:00 again.
		PlayerPrefs.SetInt("taskIndex", 3);
		StartRound();
		Assert.Equal("02:30", Text("Timer"));
		foreach (eOBJECT_TYPE target in new[] { eOBJECT_TYPE.FRUIT_SHOP, eOBJECT_TYPE.CART, eOBJECT_TYPE.BANANA_TREE, eOBJECT_TYPE.SUNFLOWER })
			GameplayManager.Instance.onObjectCollided(target, Vector3.zero);
		Wait(2);
		Assert.Equal(4, PlayerPrefs.GetInt("taskIndex"));
		StartRound();
		Assert.Equal("01:00", Text("Timer"));
	}

	[Fact]
	public void TutorialRunsItsStepsOnceThenTheCountdownStarts()
	{
		StartRound(tutorialDone: false);
		GUITexture hint = Find("TutorialText").GetComponent<GUITexture>();
		Joystick stick = Find("MobileJoystick").GetComponent<Joystick>();
		Assert.Equal("Tutorial1", hint.texture.name);
		Assert.False(stick.enabled);
		// During the tutorial the pause button opens no pause page.
		Tap("PauseButton");
		Wait(1);
		Assert.Null(Find("PausePage"));
		// Three camera taps move the hint from Tutorial1 on to Tutorial4.
		for (int i = 0; i < 3; i++)
			Tap("CameraButton");
		Assert.Equal("Tutorial4", hint.texture.name);
		Tap("TaskArrow");
		Wait(1);
		Tap("TaskArrow");
		Wait(1);
		Assert.Equal("Tutorial5", hint.texture.name);
		Tap("Jump Button");
		Assert.Equal("Tutorial6", hint.texture.name);
		Wait(3);
		Tap("MobileJoystick");
		Assert.Null(Find("TutorialText"));
		Assert.True(stick.enabled);
		Assert.Equal("01:00", Text("Timer"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialIndex"));

		// The tutorial saved tutorialIndex 1 itself, so a second start skips it without help.
		StartRound(tutorialDone: false);
		Assert.Null(Find("TutorialText"));
		Assert.True(Find("MobileJoystick").GetComponent<Joystick>().enabled);
	}

	[Fact]
	public void PauseStopsTheTimerUntilClosed()
	{
		StartRound();
		GameTimerHandler timer = GameTimerHandler.Instance;
		Wait(1);
		Tap("PauseButton");
		Wait(1);
		float left = timer.mf_LevelCompleteTimer;
		Wait(5);
		Assert.Equal(left, timer.mf_LevelCompleteTimer);
		Assert.Null(Find("Timer"));
		Tap("pause_Close");
		Wait(1);
		Assert.Null(Find("PausePage"));
		// One second of resumed play takes between 0.5 and 1.1 s off the timer.
		Assert.InRange(timer.mf_LevelCompleteTimer, left - 1.1f, left - 0.5f);
		Tap("PauseButton");
		Wait(1);
		Tap("pause_Retry");
		Wait(0.5f);
		Assert.Contains("[scene] LoadingScene", output);
		Assert.True(GoatMenuHandler.isRetryPress);
	}
}
