using System.Linq;
using UnityEngine;
using Xunit;

public class HorseMenuTests : GameTest
{
	static float CardX(int horse)
	{
		return Find("Horse" + horse + "GUI").GetComponent<GUITexture>().GetScreenRect().x;
	}

	// Past the loading page and the 3 s run-in of horse 1, on horse selection.
	void OpenHorseSelection()
	{
		Boot("HorseMenu");
		Wait(8f);
		Tap("Menuplay");
		Wait(3f);
	}

	[Fact]
	public void PlayOnHorseSelectionRunsTheHorseOnShowThroughLoadingScene()
	{
		OpenHorseSelection();
		Tap("next");
		Wait(3.2f);
		Tap("next");
		Wait(3.2f);
		Tap("previous");
		Wait(3.2f);
		Assert.InRange(CardX(2), 0f, 1280f);
		Tap("next");
		Wait(3.2f);
		Tap("Selectionplay");
		Wait(3f);
		// LoopTrackCs prints the number of the rider it loads.
		Assert.Contains("3", output.SkipWhile(l => l != "[scene] Game"));
		// Home from the run: the loading page acts on g_sSceneToBeLoaded, the request to Loading is taken.
		Tap("pauseButton");
		Tap("pauseHome");
		Assert.Equal(1f, AudioListener.volume);
		Wait(3f);
		Assert.Equal(new[] { "[scene] LoadingScene", "[scene] Game", "[scene] LoadingScene", "[scene] GoatSelectionScene" }, output.Where(l => l.StartsWith("[scene]")).Skip(2));
	}

	[Fact]
	public void SwipeStripScrollsOnePartAndGlidesIntoPlace()
	{
		Boot("HorseMenu");
		Wait(8f);
		Assert.Equal(115f / 3f, Find("Part2").transform.position.x, 3);
		Program.Swipe("left");
		Wait(1f);
		Assert.Equal(0f, Find("Part2").transform.position.x, 3);
		Assert.Equal(-115f / 3f, Find("Part1").transform.position.x, 3);

		// Under half a part, but the drift from the last five samples carries it one part on.
		Vector2 start = new Vector2(640f, 360f);
		EngineHost.Touch(TouchPhase.Began, start);
		EngineHost.Step();
		for (int i = 1; i <= 3; i++)
		{
			EngineHost.Touch(TouchPhase.Moved, start + Vector2.left * 50f * i);
			EngineHost.Step();
		}
		EngineHost.Touch(TouchPhase.Ended, start + Vector2.left * 150f);
		EngineHost.Step();
		Wait(1f);
		Assert.Equal(0f, Find("Part3").transform.position.x, 3);
	}

	[Fact]
	public void AStripOfThreePartsLaysThemOutOnePartWideApart()
	{
		Boot("HorseMenu");
		SwipeManager strip = Find("SwipeStrip").GetComponent<SwipeManager>();
		strip.obj = new[] { strip.obj[0], strip.obj[1], strip.obj[2] };
		Wait(1f);
		Assert.Equal(115f, Find("Part2").transform.position.x, 3);
	}

	[Fact]
	public void HorseIndexStaysWithinOneToSixAndBrowsingLocksWhileHorsesRun()
	{
		OpenHorseSelection();
		Tap("previous");
		Tap("next");
		Assert.Equal(1, HorseSelectionTween.horseIndex);
		for (int i = 2; i <= 7; i++)
		{
			Wait(3.1f);
			Tap("next");
			Tap("next");
			Assert.Equal(Mathf.Min(i, 6), HorseSelectionTween.horseIndex);
		}
		Wait(2f);
		Assert.InRange(CardX(6), 0f, 1280f);
	}
}
