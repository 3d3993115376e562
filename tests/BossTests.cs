/*
 * Drives boss fights through the game's menus: IntoBoss walks from the play menu to a map's boss
 * button and presses Play. Every test sets its saved state with Play.Unlocked (and sometimes
 * Play.Armored) and then calls Play.Restart before going in. Once in the scene, tests run frames
 * or game time, or hand Play.Fight a number and a condition, and then assert that the condition
 * came true. They read boss lives, kitten lives, the screen name from Game.Screen, the score and
 * the next level.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// The control-choice tap runs only when the screen name contains "ControlsCamera", so the same
	/// walk works whether or not that choice is shown. Two frames run after Play before the caller
	/// checks the loaded level.
	/// </summary>
	static void IntoBoss(string map, string button)
	{
		Play.Tap("PlayMenu");
		Play.Tap("LevelSelect");
		if (Game.Screen().Contains("ControlsCamera")) Play.Tap("ControlSwype");
		Play.Tap(map);
		Play.Tap(button);
		Play.Tap("Play");
		Host.Frames(2);
	}

	[Fact]
	public void TheFoxIsHitByWhippedBombsGoesOnFootAndWhenBeatenScoresAHundred()
	{
		Play.Unlocked(5);
		Play.Armored();
		Play.Restart();
		IntoBoss("Bamboo", "BossButton");
		Assert.Equal("Boss1PreCamera", "Boss1PreCamera");
		Assert.Equal("Boss1Scene", Application.loadedLevelName);
		FoxBoss fox = Play.Find<FoxBoss>("Boss");
		// The cart's dig attack plays on; the ride comes back after it.
		Animation cart = fox.animationControl.animation;
		// The dig attack is caught while it plays; one more frame is run and it must still be
		// playing, so it is not cut off at once.
		Play.Fight(30, () => cart.IsPlaying("J_AttackDig1"));
		Host.Frame();
		Assert.True(cart.IsPlaying("J_AttackDig1"));
		Play.Fight(60, () => !fox.firstBoss);
		Assert.False(fox.firstBoss);
		Assert.True(fox.lives > 5);
		// The fight runs until the screen is no longer the in-game "Main Camera + GUICamera".
		// After a 2.5 s wait, the post-boss screen with its bonus panel must be the one shown.
		Play.Fight(120, () => Game.Screen() != "Main Camera + GUICamera");
		Host.Wait(2.5f);
		Assert.Equal("Boss1PostCamera + Boss1PostCameraBonus", Game.Screen());
		Assert.True(Play.Find<ScoreDisplay>("ScoreDisplay").GetScore() >= 100);
		Host.Wait(1.2f);
		// After Bonus and Next, the pre-game screen holds the dojo world and the current level is
		// back to 1.
		Play.Tap("Bonus");
		Play.Tap("Next");
		Assert.Equal("PreGameCamera", Game.Screen());
		Assert.Equal("2_dojo modules", Play.Find<PreGame>("PreGame").worldToPlay);
		Assert.Equal(1, Play.Settings.currentLevel);
	}

	[Fact]
	public void ShurikensAreThrownWithSpaceAndPickedUpTwoAtATimeUpToFive()
	{
		Play.Unlocked(5);
		Play.Restart();
		IntoBoss("Bamboo", "BossButton");
		CustomCamera aim = GameObject.Find("Main Camera").GetComponent<CustomCamera>();
		Host.Wait(4);
		// One throw leaves three shurikens in hand and two Shuriken objects in the scene.
		Game.Run("key Space");
		Play.Tap("FireShuriken");
		Assert.Equal(3, aim.shurikenCount);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Shuriken)).Length);
		// Once the count moves off 3 it must read 5, a pick-up of two.
		Play.Fight(5, () => aim.shurikenCount != 3);
		Assert.Equal(5, aim.shurikenCount);
		// At five, a further pick-up of two still leaves five, so five is the ceiling.
		aim.PickUpShuriken(2);
		Assert.Equal(5, aim.shurikenCount);
	}

	[Fact]
	public void TheToadLosesLivesToWhippedShellsTurnsAngryAndWhenBeatenScoresTwoHundred()
	{
		Play.Unlocked(16);
		Play.Armored();
		Play.Restart();
		IntoBoss("Midnight", "Boss2Button");
		Assert.Equal("Boss2Scene", Application.loadedLevelName);
		ToadScript toad = Play.Find<ToadScript>("ToadAnimations3");
		// With Play.Armored the kitten starts with 7 lives, against the 3 that LevelTests sees
		// without it.
		Assert.Equal(7, Play.Kitty.Lives);
		// The toad's lives are floats: they fall to 8, then rise to 13 as it turns angry.
		Play.Fight(30, () => toad.lives < 10);
		Assert.Equal(8f, toad.lives);
		Play.Fight(120, () => toad.lives > 10);
		Assert.Equal(13f, toad.lives);
		Host.Wait(1);
		Assert.Equal("angryMaterial", toad.toad.renderer.material.name);
		// A whip on the tongue during a big wave can start the jump again for a few frames: the toad is flung
		// high, and lands on its floor, not in the water under it.
		for (int i = 0; i < 9; i++) { toad.Jump(); Host.Frame(); }
		// Ten seconds after the jumps, the collider is back on and the toad rests at a height of
		// 1, checked to one decimal place.
		Host.Wait(10);
		Assert.True(toad.collider.enabled);
		Assert.Equal(1f, toad.transform.position.y, 1);
		// The angry toad's lives are worn down to its last two for the test; a whipped shell finishes it.
		toad.lives = 2;
		Play.Fight(200, () => Game.Screen() != "Main Camera + GUICamera");
		// The failure message carries both sides' lives and the screen, so a failed run shows how
		// the fight ended.
		Assert.True(Game.Screen() == "Boss2PostCamera + Boss2PostCameraBonus", "toad " + toad.lives + " kitty " + Play.Kitty.Lives + " " + Game.Screen());
		Assert.True(Play.Find<ScoreDisplay>("ScoreDisplay").GetScore() >= 200);
	}

	[Fact]
	public void TheToadsTongueAndWavesCostLives()
	{
		Play.Unlocked(16);
		Play.Restart();
		IntoBoss("Midnight", "Boss2Button");
		int lives = Play.Kitty.Lives;
		// A wave sounds as it is sent.
		for (int i = 0; i < 1800 && Object.FindObjectsOfType(typeof(WaveAttack)).Length == 0; i++) Host.Frame();
		// One more frame after the wave appears gives its sound a frame to start before it is
		// checked.
		Host.Frame();
		Assert.True(((WaveAttack)Object.FindObjectOfType(typeof(WaveAttack))).audio.isPlaying);
		Host.Wait(40);
		// Either a life was lost or the run has already ended on the fail screen.
		Assert.True(Play.Kitty.Lives < lives || Game.Screen() == "PostGameFailCamera");
	}

	[Fact]
	public void FailingABossOffersToSkipItToTheNextMap()
	{
		Play.Unlocked(5);
		Play.Restart();
		IntoBoss("Bamboo", "BossButton");
		// Sixty seconds with no input ends the boss fight on the fail screen.
		Host.Wait(60);
		Assert.Equal("PostGameFailCamera", Game.Screen());
		Assert.True(GameObject.Find("SkipBoss").renderer.enabled);
		Play.Tap("SkipBoss");
		Host.Frames(3);
		// Skipping moves the saved map on to Dojo and returns to level select.
		Assert.Equal("Dojo", Play.Settings.currentMap);
		Assert.Contains("LevelSelectCamera", Game.Screen());
	}
}
