/*
 * Plays the first bamboo level and checks gameplay rules against what the game exposes: path
 * position, velocities, lives, score, screen names and saved values. Most tests wait 3.7 s in the
 * level before acting, then give input by name through Game.Run, Play.Tap or Play.Keep. After that
 * they run time with Host.Wait or Host.Frames and read the kitten from Play.Kitty. LevelRuleTests
 * set fields on LevelController directly to steer how modules are built and how enemy strength is
 * drawn. They also check shop weapon damage and how armor adds lives and wears down.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TheKittenRunsThePathAtTheChosenSpeedAndFastIsFaster()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		Assert.Equal("1_bamboo modules", Application.loadedLevelName);
		// At normal speed the path position must grow by 0.09 to 0.11 in one second; the second
		// run, entered with both flags true, must grow by 0.14 to 0.16, about half again as fast.
		Host.Wait(3.7f);
		float start = Play.Kitty.pathPosition;
		Host.Wait(1);
		float normal = Play.Kitty.pathPosition - start;
		Assert.InRange(normal, 0.09f, 0.11f);

		Play.Start();
		Play.IntoBambooLevel1(true, true);
		Host.Wait(3.7f);
		start = Play.Kitty.pathPosition;
		Host.Wait(1);
		Assert.InRange(Play.Kitty.pathPosition - start, 0.14f, 0.16f);
	}

	[Fact]
	public void SwipesAndArrowKeysJumpSlideAttackAndWhip()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		CharacterClass kitty = Play.Kitty;
		Game.Run("swipe up");
		// Either an upward speed or a height over 0.6 counts as a jump, so the check holds
		// whatever the swipe has produced by this point.
		Assert.True(kitty.rigidbody.velocity.y > 0 || kitty.transform.position.y > 0.6f);
		Host.Wait(1.5f);
		Game.Run("swipe down");
		Assert.True(kitty.IsSliding());
		Host.Wait(1);
		Game.Run("swipe left");
		Assert.True(kitty.isDefending);
		Host.Wait(1);
		Game.Run("swipe right");
		// Two frames pass before the attack animation is checked.
		Host.Frames(2);
		Assert.True(kitty.animation.IsPlaying(kitty.attack1));
		Host.Wait(2);
		Game.Run("key UpArrow");
		Assert.True(kitty.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void ATailWhipKillsAnEnemyAndScoresWhileTouchingOneUnguardedCostsALife()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		CharacterClass kitty = Play.Kitty;
		ScoreDisplay score = Play.Find<ScoreDisplay>("ScoreDisplay");
		int lives = kitty.Lives;
		// Three seconds of running with no guard must cost at least one life.
		Host.Wait(3);
		Assert.True(kitty.Lives < lives);
		Play.Keep("left", 6, 16);
		Assert.True(Play.Settings.enemiesKilled > 0);
		// Each kill is worth at least two points: for example, 3 kills need a score of 6 or more.
		Assert.True(score.GetScore() >= 2 * Play.Settings.enemiesKilled);
		// No errors may have been logged during the run.
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ACoinWithinAUnitIsPulledStraightAtTheKitten()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		Transform kitty = Play.Kitty.transform, coin = ((Coin)Object.FindObjectOfType(typeof(Coin))).transform;
		// The coin is set 0.6 behind the kitten and 0.4 up, a distance of sqrt(0.36 + 0.16), about
		// 0.72, so within one unit.
		coin.position = kitty.position - kitty.forward * 0.6f + Vector3.up * 0.4f;
		Host.Frame();
		Vector3 from = coin.position, toward = kitty.position - coin.position;
		Host.Frame();
		// A dot product above 0.95 between the coin's step and the line toward the kitten means
		// the coin moved within about 18 degrees of straight at it.
		Assert.True(Vector3.Dot(Vector3.Normalize(coin.position - from), Vector3.Normalize(toward)) > 0.95f);
	}

	[Fact]
	public void LivesAtZeroShowTheFailScreenAndReplayLoadsTheLevelAgain()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		// Twenty seconds with no input use up all lives; the fail screen then stops time, so
		// Time.timeScale reads 0.
		Host.Wait(20);
		Assert.Equal("PostGameFailCamera", Game.Screen());
		Assert.Equal(0f, Time.timeScale);
		// The fail screen makes a fresh kitten: no lives are shown off the level.
		Assert.DoesNotContain("lives:", Game.Show());
		// The skip button is off on a story level: it can't be tapped.
		Assert.Null(Game.Visible("SkipBoss", true));
		Play.Tap("Replay");
		Assert.Equal("1_bamboo modules", Application.loadedLevelName);
		Host.Wait(4);
		Assert.Equal("Main Camera + GUICamera", Game.Screen());
		// After Replay the new run starts with 3 lives again.
		Assert.Equal(3, Play.Kitty.Lives);
	}

	[Fact]
	public void TheLevelEndsOnThePostGameScreenWhenItsModulesAreDone()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		// Ten seconds a module: the level's first module count is shortened to two for the test.
		Play.Find<LevelController>("LevelController").l1ModuleCount = 2;
		Host.Wait(3.7f);
		Play.Keep("right", 21, 12);
		Assert.Equal("PostGameCamera", Game.Screen());
	}

	[Fact]
	public void PauseAndResumeByButtonKeysAndResume()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		// The moving enemies are found once while running and the same array is checked through
		// each pause and resume.
		GameObject[] moving = GameObject.FindGameObjectsWithTag("EnemyMove");
		Assert.NotEmpty(moving);
		Play.Tap("PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("PauseCamera", Game.Screen());
		// The moving enemies are copies ("(Clone)"); their sounds pause and resume with the game.
		Assert.All(moving, e => Assert.True(e.GetComponent<EnemyClass>().isPaused));
		float at = Play.Kitty.pathPosition;
		Host.Wait(1);
		// While paused, a second of waiting leaves the kitten's path position unchanged.
		Assert.Equal(at, Play.Kitty.pathPosition);
		Play.Tap("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.All(moving, e => Assert.False(e.GetComponent<EnemyClass>().isPaused));
		// The P key pauses and the Escape key resumes, just as the buttons do.
		Game.Run("key P");
		Assert.Equal(0f, Time.timeScale);
		Assert.All(moving, e => Assert.True(e.GetComponent<EnemyClass>().isPaused));
		Game.Run("key Escape");
		Assert.Equal(1f, Time.timeScale);
		Host.Wait(0.5f);
		Assert.True(Play.Kitty.pathPosition > at);
	}

	[Fact]
	public void TheControlTypeIsSavedAndTheLevelTakesItsInput()
	{
		Play.Start();
		Play.Tap("Options");
		Play.Tap("SwypeSwitch");
		// The read's default is 1, so a stored 0 shows the switch was saved rather than left
		// unset.
		Assert.Equal(0, PlayerPrefs.GetInt("Swype", 1));
		Play.Tap("MainMenu");
		Play.IntoBambooLevel1(false);
		Host.Wait(3.7f);
		Assert.Contains("ControlCamera", Game.Screen());
		CharacterClass kitty = Play.Kitty;
		// With on-screen buttons chosen, a left swipe does nothing and only the Left button makes
		// the kitten defend.
		Game.Run("swipe left");
		Assert.False(kitty.isDefending);
		Play.Tap("Left");
		Assert.True(kitty.isDefending);
	}

	[Fact]
	public void AWholeLevelEndsAtItsFlagWithTenALifeForUpToFiveLives()
	{
		Play.Saved();
		Play.Armored();
		Play.Restart();
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		Assert.Equal(7, Play.Kitty.Lives);
		// The loop stops as soon as the screen leaves the in-game view, with at most 400 rounds of
		// holding right.
		for (int i = 0; i < 400 && Game.Screen() == "Main Camera + GUICamera"; i++) Play.Keep("right", 0.4f, 12);
		Assert.Equal("PostGameCamera + PostGameCameraBonus", Game.Screen());
		// The score must be exactly two per kill plus 50: for example, 12 kills give 74.
		Assert.Equal(2 * Play.Settings.enemiesKilled + 50, Play.Find<ScoreDisplay>("ScoreDisplay").GetScore());
	}

	[Fact]
	public void TheTutorialShowsItsHintsLosesNoLifeAndPaysOnce()
	{
		Play.Start();
		int credits = Play.Database.credits;
		Play.Tap("PlayMenu");
		Play.Tap("TutorialSwype");
		Assert.Equal("1_bamboo tutorial", Application.loadedLevelName);
		// The tutorial's module count is cut to one so that it finishes inside the test's waits.
		Play.Find<LevelController>("LevelController").l1ModuleCount = 1;
		Host.Wait(5.5f);
		Assert.True(GameObject.Find("TutorialText").renderer.enabled);
		Host.Wait(5);
		// Ten seconds into the tutorial the kitten still has all 3 lives.
		Assert.Equal(3, Play.Kitty.Lives);
		Play.Keep("right", 8, 12);
		Assert.Equal("PostGameTutorialCamera", Game.Screen());
		// Finishing pays 50 credits and 100 experience and stores 1 under "Tutorial". A second
		// FinishTutorial, leaving by Next and a restart all leave those totals unchanged.
		Assert.Equal(credits + 50, Play.Database.credits);
		Assert.Equal(100, Play.Database.experience);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial", 0));
		Play.Database.FinishTutorial();
		Assert.Equal(credits + 50, Play.Database.credits);
		Play.Tap("Next");
		Assert.Equal(100, Play.Database.experience);
		Play.Restart();
		Assert.Equal(100, Play.Database.experience);
	}
}

public class LevelRuleTests
{
	[Fact]
	public void EachModuleGetsFourObstaclesWithThreeCoinsAndItsLevelsStandingEnemies()
	{
		// Two frames in, two modules exist. The coins counted sit under each module's obstacles,
		// so a module's 3 coins are spread over its 4 obstacles, not three each.
		Play.Start();
		Play.IntoBambooLevel1();
		Host.Frames(2);
		int modules = 0;
		foreach (Object o in Object.FindObjectsOfType(typeof(ModuleClass)))
		{
			ModuleClass m = (ModuleClass)o;
			int obstacles = 0, coins = 0, standing = 0;
			foreach (Transform child in m.transform)
			{
				if (child.GetComponent<ObstacleClass>() != null)
				{
					obstacles++;
					foreach (Transform c in child) if (c.GetComponent<Coin>() != null) coins++;
				}
				if (child.tag == "EnemyStand") standing++;
			}
			Assert.Equal(4, obstacles);
			Assert.Equal(3, coins);
			Assert.Equal(Play.Find<LevelController>("LevelController").l1StandingEnemiesPerModule, standing);
			modules++;
		}
		Assert.Equal(2, modules);
		Assert.Equal(12, Play.Settings.modulesToComplete);
	}

	[Fact]
	public void EnemyStrengthIsDrawnFromTheLevelsStockThenFromItsWeights()
	{
		Play.Start();
		Play.IntoBambooLevel1();
		Host.Frames(2);
		LevelController lc = Play.Find<LevelController>("LevelController");
		// With no level-1 standing enemies in stock and two level-3 ones, the next two draws both
		// give 3.
		lc.actualL1StandingEnemiesL1 = 0;
		lc.actualL1StandingEnemiesL3 = 2;
		Assert.Equal(3, lc.GetActualNextEnemyDificulty());
		Assert.Equal(3, lc.GetActualNextEnemyDificulty());
		// After those draws, a weight of 0 for level 1 and 1 for level 2 makes the next draw 2.
		lc.l1StandingEnemiesLevel1 = 0;
		lc.l1StandingEnemiesLevel2 = 1;
		Assert.Equal(2, lc.GetActualNextEnemyDificulty());
		// Setting the current level to 3 makes the module count come from the level-3 field.
		Play.Settings.currentLevel = 3;
		Assert.Equal(lc.l3ModuleCount, lc.GetCurrentModulesToComplete());
		Assert.Equal(1, lc.GetNextEnemyDifficulty());
	}

	[Fact]
	public void TheWornWeaponsTierIsItsDamageAndAHitEnemyIsThrownBack()
	{
		Play.Start();
		// This tap path buys tiers 2 and 3 of the staves and equips tier 3, whose damage is 3.
		Play.Tap("MyKitty");
		Play.Tap("ShopTutorialHome");
		Play.Tap("MyKitty");
		Play.Tap("Staves");
		Play.Tap("Weapons2");
		Play.Tap("BuyButton");
		Play.Tap("Weapons3");
		Play.Tap("BuyButton");
		Play.Tap("EquipButton");
		Assert.Equal(3, Play.Settings.GetWeaponDamage());
		Play.Tap("Home");
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		CharacterClass kitty = Play.Kitty;
		// Every enemy is destroyed first, so the only one in reach is the one spawned 1.5 units
		// ahead.
		foreach (Object o in Object.FindObjectsOfType(typeof(EnemyClass))) Object.Destroy(((EnemyClass)o).gameObject);
		GameObject prefab = Play.Find<ModuleController>("ModuleController").standingEnemies[9];
		GameObject enemy = (GameObject)Object.Instantiate(prefab, kitty.transform.position + new Vector3(1.5f, 0, 0), Quaternion.identity);
		EnemyClass e = enemy.GetComponent<EnemyClass>();
		Assert.Equal(4, e.health);
		Game.Run("swipe right");
		Host.Frames(10);
		// One hit takes health from 4 to 1, that is 4 minus the weapon's 3. The knock-back shows
		// either as a height over 1 or as speed along +x.
		Assert.Equal(1, e.health);
		Assert.True(enemy.transform.position.y > 1 || e.rigidbody.velocity.x > 0);
	}

	[Fact]
	public void ArmorAddsLivesAndEachArmorIconLostWearsItDown()
	{
		Play.Saved("Armor 0", 1, "Armor Repair 0", 1, "Last Armor", 1);
		Play.Restart();
		Play.IntoBambooLevel1();
		Host.Wait(3.7f);
		// One piece of armor adds a life to the base 3, giving 4.
		Assert.Equal(4, Play.Kitty.Lives);
		// Saving the attributes (editor only) writes every value LoadXML reads, and the base lives without the armor.
		CharacterClass kitty = Play.Kitty;
		// The asset's text is written out to a file beside the data so the save step has something
		// to rewrite. The file is read back after one frame and then deleted.
		string file = Application.dataPath + "/" + kitty.GameAsset.name + ".txt";
		System.IO.File.WriteAllText(file, kitty.GameAsset.text);
		kitty.SAVE_CHANGES = true;
		Host.Frame();
		string saved = System.IO.File.ReadAllText(file);
		System.IO.File.Delete(file);
		foreach (string value in new[] { "StaffAnimation3_speed", "ClawAnimation_time", "TwinAnimation2_speed", "SheathAnimation_speed", "Sheath4Animation_time" })
			Assert.Contains("<" + value + ">", saved);
		Assert.Contains("<Lives>3</Lives>", saved);
		Play.Kitty.TakeHit();
		Host.Frames(2);
		// The default of -1 tells an absent key from a stored 0; after a hit the repair value must
		// read 0, and a second hit leaves it at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Armor Repair 0", -1));
		Play.Kitty.TakeHit();
		Host.Frames(2);
		Assert.Equal(0, PlayerPrefs.GetInt("Armor Repair 0", -1));
	}
}
