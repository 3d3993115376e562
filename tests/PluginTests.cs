/*
 * Drives the game through Play to check how it deals with its plugins: sound muting, in-app
 * billing through GoogleIAB, Facebook and Twitter sharing, Chartboost ads, Flurry analytics and
 * the game center button. Each test begins with Play.Start, so saved data is fresh and the store
 * does not pay. It then taps through the menus and asserts on the call strings each plugin class
 * records, or on the screen shown. FinishBamboo1 is the shared way to reach the results screen
 * after its bonus panel.
 */
using UnityEngine;
using Xunit;

public class PluginTests
{
	/// <summary>
	/// Plays Bamboo level 1 to its results; the 1.2 s wait comes before tapping Bonus, since
	/// Play.Tap asserts that Bonus is already on screen.
	/// </summary>
	static void FinishBamboo1()
	{
		Play.IntoBambooLevel1();
		Play.FinishLevel();
		Host.Wait(1.2f);
		Play.Tap("Bonus");
	}

	[Fact]
	public void SoundStaysMutedAcrossScreensAndInALevel()
	{
		Play.Start();
		Play.Tap("Options");
		Play.Tap("SoundButton");
		Play.Tap("MainMenu");
		Play.Tap("Credits");
		// The credits screen's MainMenu button is an audio source, so its mute flag shows that the
		// setting reached a screen opened after the change.
		Assert.True(GameObject.Find("CreditsScreen").transform.Find("MainMenu").audio.mute);
		Play.Tap("MainMenu");
		Play.IntoBambooLevel1();
		// Same 3.7 s wait that FinishLevel uses after a level loads, before Kitty is read.
		Host.Wait(3.7f);
		Assert.True(Play.Kitty.audio.mute);
		Assert.True(Play.Kitty.characterSounds.mute);
		// Only sound is muted here; menu music keeps playing.
		Assert.False(GameObject.Find("MenuMusic").audio.mute);
	}

	[Fact]
	public void BuyingCreditsNeedsAStoreThatPays()
	{
		Play.Start();
		int credits = Play.Database.credits;
		Play.Tap("BuyCreditsCoin");
		Host.Wait(1.1f);
		// The first coin tap opens the shop tutorial, so the test leaves it and taps the coin
		// again to reach the credit packs.
		Play.Tap("ShopTutorialHome");
		Play.Tap("BuyCreditsCoin");
		Host.Wait(1.1f);
		Play.Tap("CreditPack2");
		Play.Tap("BuyCredits");
		// With testStorePays false the purchase adds nothing, although billing was initialised.
		Assert.Equal(credits, Play.Database.credits);
		Assert.Contains("init", GoogleIAB.calls);

		// Restart keeps testStorePays across its GoogleIAB.Reset, so setting it first makes the
		// next run's store pay.
		GoogleIAB.testStorePays = true;
		Play.Restart();
		credits = Play.Database.credits;
		// Billing starts with the first menu button pressed.
		Play.Tap("Options");
		Play.Tap("MainMenu");
		Play.Tap("BuyCreditsCoin");
		Host.Wait(1.1f);
		Play.Tap("CreditPack2");
		Play.Tap("BuyCredits");
		// Pack 2 adds 2500 credits, both in DatabaseUsage and in the saved "Credits" key.
		Assert.Equal(credits + 2500, Play.Database.credits);
		Assert.Equal(credits + 2500, PlayerPrefs.GetInt("Credits", 0));
		Assert.Contains("consumeProduct managed.creditpack.2", GoogleIAB.calls);
	}

	[Fact]
	public void SharingOnFacebookLogsInAsksToPublishPostsAndPaysTheRewardOnce()
	{
		Play.Start();
		// The reward waits for 45 s of game time since the start (or the last share); time stops on results screens.
		Host.Wait(45);
		FinishBamboo1();
		Play.Tap("Facebook");
		Assert.Contains("loginWithReadPermissions email", FacebookAndroid.calls);
		Assert.Contains("reauthorizeWithPublishPermissions publish_actions,publish_stream EVERYONE", FacebookAndroid.calls);
		Assert.Contains(FacebookAndroid.calls, c => c.StartsWith("showDialog stream.publish") && c.Contains("Level 1"));
		// Only the share made after the 45 s wait opens the reward screen.
		Assert.Contains("SharingRewardCamera", Game.Screen());
		int credits = Play.Database.credits;
		Play.Tap("EarnSharingReward");
		Assert.Equal(credits + 100, Play.Database.credits);
		Play.Tap("Facebook");
		// Sharing again at once shows no reward screen, because the 45 s count began again with
		// the share.
		Assert.DoesNotContain("SharingRewardCamera", Game.Screen());
	}

	[Fact]
	public void SharingOnTwitterLogsInFirstThenTweetsFromTheOverlay()
	{
		Play.Start();
		FinishBamboo1();
		Play.Tap("Twitter");
		Assert.Contains("showLoginDialog", TwitterAndroid.calls);
		// The first tap only logs in; the tweet overlay opens on the next tap.
		Assert.DoesNotContain("TwitterCamera", Game.Screen());
		Play.Tap("Twitter");
		Assert.Contains("TwitterCamera", Game.Screen());
		Play.Tap("Tweet");
		Assert.Contains(TwitterAndroid.calls, c => c.StartsWith("performRequest post 1.1/statuses/update.json status=Just earned"));
		Assert.DoesNotContain("TwitterCamera", Game.Screen());
	}

	[Fact]
	public void AdsShowFirstAtOnceAndTheBackKeyGoesToChartboost()
	{
		Play.Start();
		FinishBamboo1();
		// Find returns the earliest recorded call that starts with "show", so the first ad is the
		// interstitial at "First".
		Assert.Equal("showInterstitial First", Chartboost.CBBinding.calls.Find(c => c.StartsWith("show")));
		Play.Tap("Replay");
		Play.FinishLevel();
		// Once the first ad is shown, a later results screen only caches the next one.
		Assert.Equal("cacheInterstitial AnyLocation", Chartboost.CBBinding.calls[Chartboost.CBBinding.calls.Count - 1]);
		Game.Run("key Escape");
		// The Escape key is passed on to Chartboost as its last call.
		Assert.Equal("onBackPressed", Chartboost.CBBinding.calls[Chartboost.CBBinding.calls.Count - 1]);
	}

	[Fact]
	public void AnalyticsFollowTheSessionAndLogTheGamesEvents()
	{
		FlurryAndroid.calls.Clear();
		Play.Start();
		Assert.Contains("onStartSession", FlurryAndroid.calls);
		Play.Tap("PlayMenu");
		// Choosing swipe control here loads the bamboo tutorial, level 0.
		Play.Tap("TutorialSwype");
		Assert.Contains("logEvent ButtonPressed: PlayMenu", FlurryAndroid.calls);
		Assert.Contains("logEvent ControlSelected ControlType=Swype", FlurryAndroid.calls);
		Assert.Contains("logEvent LevelLoaded World=1_bamboo tutorial; Level=0", FlurryAndroid.calls);
		Game.Run("quit");
		// Quitting ends the analytics session as the last call.
		Assert.Equal("onEndSession", FlurryAndroid.calls[FlurryAndroid.calls.Count - 1]);
	}

	[Fact]
	public void TheGameCenterButtonDoesNothingHere()
	{
		Play.Start();
		Play.Tap("GameCenter");
		Assert.Equal("HomeCamera", Game.Screen());
		Assert.Null(GameObject.Find("GameCenterButton"));
		// The tap leaves Home unchanged and logs no errors.
		Assert.Empty(Host.Errors);
	}
}
