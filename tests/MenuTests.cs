/*
 * Walks the menu scene by tapping named buttons and checks which screen is up, using the camera
 * names that Game.Screen returns. It also checks the values the taps leave in Settings, the
 * database and PlayerPrefs. Each test first sets saved progress with Play.Saved (or plain
 * Play.Start) and Play.Restart. ToLevelSelect goes from the play menu to level select and answers
 * the control choice when that screen appears. Locked or hidden buttons are tapped on purpose, to
 * show that the screen stays where it was.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void ToLevelSelect()
	{
		Play.Tap("PlayMenu");
		Play.Tap("LevelSelect");
		if (Game.Screen().Contains("ControlsCamera")) Play.Tap("ControlSwype");
	}

	[Fact]
	public void ScreensChangeByTheirButtonsAndHiddenButtonsDoNotAnswer()
	{
		Play.Start();
		Play.Tap("Credits");
		Assert.Equal("CreditsCamera", Game.Screen());
		Play.Tap("MainMenu");
		Play.Tap("PlayMenu");
		Assert.Equal("PlayMenuCamera", Game.Screen());
		// The Options screen's back button is off while Play is in view.
		GameObject hidden = GameObject.Find("OptionsScreen").transform.Find("MainMenu").gameObject;
		// The hidden button is clicked directly through Host rather than tapped by name; two
		// frames later the play menu must still be showing.
		Host.Click(hidden);
		Host.Frames(2);
		Assert.Equal("PlayMenuCamera", Game.Screen());
		Play.Tap("MainMenu");
		Assert.Equal("HomeCamera", Game.Screen());
	}

	[Fact]
	public void ChoosingALevelOpensItsPreGameAndLockedStagesIgnoreTaps()
	{
		// With "Exp 0" at 900 and "Exp 1" at 100, Dojo's first level stays locked, and Bamboo
		// opens up to level 3 but not level 4.
		Play.Saved("Exp 0", 900, "Exp 1", 100);
		Play.Restart();
		ToLevelSelect();
		Play.Tap("Dojo");
		Assert.Equal("Dojo", Play.Settings.currentMap);
		Play.Tap("Level1");
		// A tap on a locked level leaves the player on level select.
		Assert.Equal("LevelSelectCamera", Game.Screen());
		Assert.True(Play.Find<Buttons>("Level1").locked);

		Play.Tap("Bamboo");
		Assert.False(Play.Find<Buttons>("Level3").locked);
		Assert.True(Play.Find<Buttons>("Level4").locked);
		Play.Tap("Level4");
		Assert.Equal("LevelSelectCamera", Game.Screen());
		Play.Tap("Level2");
		Assert.Equal("PreGameCamera", Game.Screen());
		Settings s = Play.Settings;
		Assert.Equal("Bamboo", s.currentMap);
		Assert.Equal(2, s.currentLevel);
		// Choosing Bamboo sets the map, the level that was tapped and environment 1.
		Assert.Equal(1, s.currentEnv);
		Assert.Equal("1_bamboo modules", Play.Find<PreGame>("PreGame").worldToPlay);
		// Level select's buttons are off once it is left.
		Assert.False(Play.Find<Buttons>("Level3").enabled);
		Assert.Equal(100, Play.Number(GameObject.Find("PreGameScreen").transform.Find("HighScore").gameObject));

		Play.Tap("LevelSelection");
		Assert.True(Play.Find<RankDisplay>("RankDisplay1").renderer.enabled);
		Assert.False(Play.Find<RankDisplay>("RankDisplay3").renderer.enabled);
		Assert.True(Play.Find<Buttons>("BossButton").locked);
	}

	[Fact]
	public void RankBadgesFollowTheSavedExperience()
	{
		Play.Saved("Exp 0", 10, "Exp 1", 100000);
		Play.Restart();
		ToLevelSelect();
		Play.Tap("Bamboo");
		// "Exp 1" at 100000 shows the master badge on the second rank, while 10 in "Exp 0" shows
		// the pupil badge on the first.
		Assert.Equal("RankDisplay1: in view, picture on (pupil)\n", Game.Show("RankDisplay1"));
		Assert.Equal("RankDisplay2: in view, picture on (master)\n", Game.Show("RankDisplay2"));
		Assert.Equal("RankDisplay3: in view, picture off (RankDisplay3)\n", Game.Show("RankDisplay3"));
		// The credits' seven tiles are all in front of the pre-game camera.
		Play.Tap("Level1");
		string credits = Game.Show("CreditsDisplay");
		// Split gives one more piece than there are matches, so 8 means exactly eight ": in view"
		// entries.
		Assert.Equal(8, credits.Split(": in view").Length - 1);
		Assert.DoesNotContain("out of view", credits);
	}

	[Fact]
	public void PlayOnThePreGameScreenLoadsTheLevel()
	{
		Play.Start();
		ToLevelSelect();
		Play.Tap("Level1");
		// The story's first tap turns to page two and two more close it, so these three taps clear
		// it before Play.
		Play.Tap("Story");
		Play.Tap("Story");
		Play.Tap("Story");
		Play.Tap("Play");
		Assert.Equal("1_bamboo modules", Play.Settings.currentWorld);
		// The level load is recorded as an analytics event carrying the world and the level.
		Assert.Contains("logEvent LevelLoaded World=1_bamboo modules; Level=1", FlurryAndroid.calls);
		Assert.Equal("1_bamboo modules", Application.loadedLevelName);
	}

	[Fact]
	public void TheFirstLevelOfAWorldTellsItsStoryPageByPage()
	{
		Play.Start();
		ToLevelSelect();
		Play.Tap("Level1");
		Assert.Equal("PreGameCamera + StoryCamera", Game.Screen());
		Story story = Play.Find<Story>("Story");
		Assert.Equal("Bamboo story 1", story.renderer.material.name);
		// The story covers the screen under it: Play can't be reached until it closes.
		Game.Run("tap Play");
		Assert.Equal("PreGameCamera + StoryCamera", Game.Screen());
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Play.Tap("Story");
		Assert.Equal("Bamboo story 2", story.renderer.material.name);
		Play.Tap("Story");
		Play.Tap("Story");
		Assert.Equal("PreGameCamera", Game.Screen());
	}

	[Fact]
	public void TheCreditsScreenOpensTheWebPage()
	{
		Play.Start();
		Play.Tap("Credits");
		Play.Tap("Website");
		// The Website button opens exactly one URL.
		Assert.Equal(new[] { "http://product.example/beta/" }, Host.OpenedUrls.ToArray());
	}

	[Fact]
	public void RescuedKittensShowByProgress()
	{
		// Progress in "Exp 0" to "Exp 4" and in "Exp 6" shows the first rescued kitten; the second
		// is parked at (-100, -100, -100).
		Play.Saved("Exp 0", 1, "Exp 1", 1, "Exp 2", 1, "Exp 3", 1, "Exp 4", 1, "Exp 6", 1);
		Play.Restart();
		Assert.NotEqual(new Vector3(-100, -100, -100), GameObject.Find("RescuedKitten1").transform.position);
		Assert.Equal(new Vector3(-100, -100, -100), GameObject.Find("RescuedKitten2").transform.position);
	}

	[Fact]
	public void TheRatePromptOpensTheStoreAndPaysItsReward()
	{
		// With six saved plays, the rate prompt shows at launch.
		Play.Saved("NumberOfTimesGamePlayed", 6);
		Play.Restart();
		Assert.Equal("HomeCamera + RateGameCamera", Game.Screen());
		int credits = Play.Database.credits;
		Play.Tap("RateGame");
		Assert.Single(Host.OpenedUrls);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerRatedGame", 0));
		Host.Wait(1.5f);
		Assert.Equal("HomeCamera + RateRewardCamera", Game.Screen());
		Play.Tap("EarnCoinReward");
		// The reward pays 250 credits and closes the prompt; after that, restarts no longer show
		// it.
		Assert.Equal(credits + 250, Play.Database.credits);
		Assert.Equal("HomeCamera", Game.Screen());
		Play.Restart();
		Assert.Equal("HomeCamera", Game.Screen());
	}

	[Fact]
	public void TheRatePromptWaitsFiveLaunchesAfterLaterAndStopsAfterDont()
	{
		Play.Saved("NumberOfTimesGamePlayed", 6);
		Play.Restart();
		// After Later, five launches pass without the prompt and the sixth shows it again.
		Play.Tap("RateLater");
		Assert.Equal("HomeCamera", Game.Screen());
		for (int i = 0; i < 5; i++) Play.Restart(0.1f);
		Assert.Equal("HomeCamera", Game.Screen());
		Play.Restart(0.1f);
		Assert.Equal("HomeCamera + RateGameCamera", Game.Screen());
		Play.Tap("DontRate");
		// After choosing not to rate, six more launches never show the prompt.
		for (int i = 0; i < 6; i++) Play.Restart(0.1f);
		Assert.Equal("HomeCamera", Game.Screen());
	}

	[Fact]
	public void TheBuyGameGateStaysAsCoded()
	{
		Play.Saved("Exp 0", 1, "Exp 1", 1, "Exp 2", 1, "Exp 3", 1, "Exp 4", 1);
		Play.Restart();
		ToLevelSelect();
		Play.Tap("Dojo");
		Play.Tap("Level1");
		Assert.Equal("2_dojo modules", Play.Find<PreGame>("PreGame").worldToPlay);
		int credits = Play.Database.credits;
		// BuyGame leaves the credits unchanged.
		Play.Database.BuyGame();
		Assert.Equal(credits, Play.Database.credits);
	}
}
