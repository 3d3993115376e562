/*
 * Checks the start of the program: the boot scene passes to the menu on its second frame, and a
 * full start shows Home with music playing and counts the launch.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootSceneLoadsTheMenuOnItsSecondFrame()
	{
		// Starts through Game.Start directly, without Play's wait, so that single frames can be
		// counted.
		PlayerPrefs.path = System.IO.Path.GetTempFileName();
		Game.Start();
		Assert.Equal("OpeningScene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("OpeningScene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void StartedTheGameShowsHomeWithMusicAndCountsTheLaunch()
	{
		Play.Start();
		Assert.Equal("HomeCamera", Game.Screen());
		Assert.True(GameObject.Find("MenuMusic").audio.isPlaying);
		// The launch count is saved as 1 on a fresh start.
		Assert.Equal(1, PlayerPrefs.GetInt("NumberOfTimesGamePlayed", 0));
		Play.Tap("Options");
		Assert.Equal("OptionsCamera", Game.Screen());
		Assert.Empty(Host.Errors);
	}
}
