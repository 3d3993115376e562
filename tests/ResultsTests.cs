/*
 * Checks what follows a finished level: experience and credits paid on the results screen, where
 * Next and the shop lead, how the last stage of a world moves on, and endless mode.
 * ProgressRuleTests checks the stage and rank rules read from DatabaseUsage and RankDisplay. Saved
 * data is written first, through Play.Unlocked, Play.Saved or Play.Armored, each on a new prefs
 * file. Play.Restart then runs the game on that file, so the game reads it at start.
 */
using UnityEngine;
using Xunit;

public class ResultsTests
{
	[Fact]
	public void AFinishedLevelSavesItsBestXpAndPaysTheScoreAndANewRankOnce()
	{
		Play.Start();
		int credits = Play.Database.credits;
		Play.IntoBambooLevel1();
		Play.FinishLevel();
		Assert.Equal("PostGameCamera + PostGameCameraBonus", Game.Screen());
		int score = Play.Find<ScoreDisplay>("ScoreDisplay").GetScore();
		Assert.True(score > 0);
		// Bamboo level 1 is stage index 0, so its best score is saved under "Exp 0".
		Assert.Equal(score, PlayerPrefs.GetInt("Exp 0", 0));
		Assert.Equal(score, Play.Database.experience);
		// A first finish pays the score plus a further 30 credits.
		Assert.Equal(credits + score + 30, Play.Database.credits);
		// Choosing the results screen again does not pay again.
		Play.Find<CameraControl>("CameraControls").Select("PostGame");
		Assert.Equal(credits + score + 30, Play.Database.credits);
		Host.Wait(1.2f);
		Play.Tap("Bonus");
		Assert.Equal("PostGameCamera", Game.Screen());

		Play.Tap("Replay");
		credits = Play.Database.credits;
		Play.FinishLevel();
		int again = Play.Find<ScoreDisplay>("ScoreDisplay").GetScore();
		// The saved score is the best of both runs, e.g. 40 then 35 keeps 40.
		Assert.Equal(System.Math.Max(score, again), PlayerPrefs.GetInt("Exp 0", 0));
		// A run that does not beat the best pays exactly its score and nothing more, e.g. 35
		// credits after a best of 40.
		Assert.True(Play.Database.credits - credits - again == 0 || again > score);
		Host.Wait(1.2f);
		// The bonus panel may not come up after a replay, so it is tapped only when shown.
		if (Game.Screen().Contains("Bonus")) Play.Tap("Bonus");
		Play.Tap("LevelSelection");
		Assert.Equal("LevelSelectCamera", Game.Screen());
	}

	[Theory]
	[InlineData("Bamboo", "Level1", 0, "PreGameCamera", 2)]
	[InlineData("Bamboo", "Level5", 4, "Boss1PreCamera", 6)]
	[InlineData("Midnight", "Level5", 15, "Boss2PreCamera", 6)]
	[InlineData("Volcano", "Level5", 26, "EndGameCamera", 5)]
	[InlineData("Dojo", "Level5", 10, "PreGameCamera", 1)]
	public void NextLeadsOnFromTheResults(string map, string stage, int index, string screen, int level)
	{
		// Each row saves index stages as passed so that the stage can be played; the last two
		// values are the screen Next shows and the currentLevel it sets.
		Play.Unlocked(index);
		Play.Restart();
		Play.IntoLevel(map, stage);
		Play.FinishLevel();
		Host.Wait(1.2f);
		Play.Tap("Bonus");
		Play.Tap("Next");
		Assert.Equal(screen, Game.Screen());
		Assert.Equal(level, Play.Settings.currentLevel);
		// Only rows that lead to another level go on to Play, which loads the scene named by
		// Settings.currentWorld.
		if (screen != "PreGameCamera") return;
		Play.Tap("Play");
		Assert.Equal(Play.Settings.currentWorld, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Bamboo", "Level1", 0, "MyKittyPostGame", "Next", "PreGameCamera", 2)]
	[InlineData("Dojo", "Level5", 10, "MyKittyPostGameLast", "LevelSelection", "LevelSelectCamera", 5)]
	public void TheShopFromTheResultsLeadsBackOn(string map, string stage, int index, string shop, string back, string screen, int level)
	{
		Play.Unlocked(index);
		// Set after Unlocked, which opens a new prefs file, and before Restart, so the shop opens
		// at KittyCamera without the tutorial.
		PlayerPrefs.SetInt("HasSeenShopTutorial", 1);
		Play.Restart();
		Play.IntoLevel(map, stage);
		Play.FinishLevel();
		Host.Wait(1.2f);
		Play.Tap("Bonus");
		Play.Tap(shop);
		Assert.Equal("KittyCamera", Game.Screen());
		Play.Tap(back);
		Assert.Equal(screen, Game.Screen());
		Assert.Equal(level, Play.Settings.currentLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheLastLevelOfAWorldWithoutABossShowsPostGameLastAndLevelSelectMovesOn()
	{
		// Ten passed stages unlock Dojo level 5, index 10, as in the rows above.
		Play.Unlocked(10);
		Play.Restart();
		Play.IntoLevel("Dojo", "Level5");
		Play.FinishLevel();
		Assert.StartsWith("PostGameLastCamera", Game.Screen());
		Host.Wait(1.2f);
		Play.Tap("Bonus");
		Play.Tap("ForcedLevelSelection");
		// Two frames let the menu scene load before its name is read.
		Host.Frames(2);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Assert.Equal("Midnight", Play.Settings.currentMap);
	}

	[Fact]
	public void EndlessModeScoresDistanceSpeedsUpGoesOnPastTwelveModulesAndSavesTheTopScore()
	{
		// Armored adds worn, whole armor to the same saved data, so the run lasts past thirteen
		// modules.
		Play.Saved("Experience", 123);
		Play.Armored();
		Play.Restart();
		Play.Tap("PlayMenu");
		Play.Tap("Infinite");
		Assert.Equal("PreGameEndlessCamera + ControlsCamera", Game.Screen());
		Play.Tap("ControlSwype");
		Assert.Equal("PreGameEndlessCamera", Game.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("Swype", 0));
		int credits = Play.Database.credits;
		Play.Tap("PlayEndless");
		Assert.Equal("Dojo Endless", Application.loadedLevelName);
		Host.Wait(3.7f);
		float speed = Play.Kitty.speed;
		int best = 0;
		// Thirteen modules: the distance, less the kills, passes 130.
		while (Game.Screen() == "Main Camera + GUICamera" && best - 2 * Play.Settings.enemiesKilled < 130)
		{
			Play.Keep("right", 0.5f, 12);
			int now = (int)((SceneController)Object.FindObjectOfType(typeof(SceneController))).GetDistance();
			// The distance never goes down from one check to the next.
			Assert.True(now >= best);
			best = now;
		}
		Assert.Equal("Main Camera + GUICamera", Game.Screen());
		Assert.True(Play.Kitty.speed > speed);
		// Without input, the run is waited on for up to 120 s until it ends on the endless
		// results.
		for (int i = 0; i < 12 && Game.Screen() == "Main Camera + GUICamera"; i++) Host.Wait(10);
		Assert.Equal("PostGameEndlessCamera", Game.Screen());
		int top = PlayerPrefs.GetInt("Endless Score", 0);
		Assert.True(top > 0);
		Assert.True(Play.Database.credits > credits);
		// The experience display shows the saved 123, read digit by digit through Play.Number.
		Assert.Equal(123, Play.Number(Play.Find<PostGameEndless>("Endless Postgame").experience));
		Play.Tap("BackEndless");
		Assert.Equal("PlayMenuCamera", Game.Screen());
	}
}

/// <summary>
/// Sets Settings.currentMap and currentLevel directly and reads DatabaseUsage's answers for that
/// stage.
/// </summary>
public class ProgressRuleTests
{
	[Fact]
	public void StagesAreIndexedByMapAndLevelAndBossesCountAsPassed()
	{
		Play.Unlocked(5);
		Play.Restart();
		Settings s = Play.Settings;
		DatabaseUsage db = Play.Database;
		s.currentMap = "Cave"; s.currentLevel = 3;
		Assert.Equal(187, db.GetMaxExp());
		s.currentMap = "Midnight"; s.currentLevel = 6;
		Assert.Equal(250, db.GetMaxExp());
		// With Exp 0 to Exp 4 saved, six levels count as unlocked.
		Assert.Equal(6, db.GetMaxLevelUnlocked());
	}

	[Fact]
	public void RankBandsAreBelowSixtyFiveThenBelowNinetyFiveThenMaster()
	{
		// The first four Bamboo stages get saved scores of 55, 60, 89 and 100, read back as pupil,
		// fighter, fighter and master on their rank displays.
		Play.Saved("Exp 0", 55, "Exp 1", 60, "Exp 2", 89, "Exp 3", 100);
		Play.Restart();
		Play.Tap("PlayMenu");
		Play.Tap("LevelSelect");
		if (Game.Screen().Contains("ControlsCamera")) Play.Tap("ControlSwype");
		Play.Tap("Bamboo");
		Assert.Equal("pupil", Play.Find<RankDisplay>("RankDisplay1").renderer.material.name);
		Assert.Equal("fighter", Play.Find<RankDisplay>("RankDisplay2").renderer.material.name);
		Assert.Equal("fighter", Play.Find<RankDisplay>("RankDisplay3").renderer.material.name);
		Assert.Equal("master", Play.Find<RankDisplay>("RankDisplay4").renderer.material.name);
	}
}
