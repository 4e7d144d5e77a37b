using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The goat menu: boot, the pages and their routes.
/// </summary>
public class MenuTests : GameTest
{
	static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}

	// A new start of the program on the same saved values.
	void Restart()
	{
		string prefs = EngineHost.PrefsPath;
		EngineHost.Reset();
		EngineHost.PrefsPath = prefs;
		Boot();
	}

	[Fact]
	public void BootShowsTheMenuAndKeepsTheFirstRunValues()
	{
		Boot();
		Wait(12);
		Assert.Equal("GoatSelectionScene", Application.loadedLevelName);
		Assert.Equal(0.25f, Find("PlayButton").transform.position.y, 3);
		Assert.Equal("50", Text("MenuPoints"));
		Assert.Equal(new[] { 50, 1, 5, 7, 10, 1 }, new[] { "TotalPointsScored", "EnabledGoat", "WatchVideoTo5", "WatchVideoTo7", "WatchVideoTo10", "FreeModePurchased" }.Select(k => PlayerPrefs.GetInt(k)));

		PlayerPrefs.SetInt("TotalPointsScored", 700);
		Restart();
		Wait(12);
		Assert.Equal("700", Text("MenuPoints"));
	}
}
