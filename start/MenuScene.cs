/*
 * Builds the menu scene in code: a Settings root, then a Menu root holding shared objects and one
 * camera screen per menu page, each filled with planes, buttons and the scripts that run it. A
 * CameraControl collects each page's camera and audio listener, and the scripts are handed the
 * shared objects they read (level tags, maps, story, the buy-game camera, the player) through
 * their fields. The order of steps matters: the final loops reach only the Buttons and LevelSelect
 * components that already sit under Menu, so they run after every screen is built. Build.Fill is
 * called only then.
 */
using UnityEngine;

/// <summary>
/// Builds MenuScreen: the objects the menu scripts find by name, tag or type, or are handed in their
/// fields. Every screen is a camera under a root of its own; the whole menu sits under one root that
/// lives across scene loads, as the scripts expect (ForcedHome destroys that root after reloading).
/// Settings is a root of its own, so that it outlives a reload of the menu.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		GameObject settings = global::Build.Obj("Settings", null, "Settings");
		settings.Add<DontDestroy>();
		// Settings gets the same Build.Character that Player.Prefab gives
		// CharacterClass.GameAsset.
		settings.Add<Settings>().characterXML = global::Build.Character;

		GameObject menu = global::Build.Obj("Menu");
		menu.Add<DontDestroy>();
		global::Build.Obj("DatabaseAccess", menu).Add<DatabaseUsage>();
		global::Build.Obj("FacebookListener", menu).Add<MyFacebookEventListener>();
		global::Build.Obj("DataTransfer", menu).Add<DataTransfer>();
		// With playOnAwake off, this looping clip stays silent until a script plays it; only
		// MenuItem0's UIMovement is handed this source below.
		AudioSource music = global::Build.Obj("MenuMusic", menu).Add<AudioSource>();
		music.clip = new AudioClip("MenuMusic");
		music.loop = true;
		music.playOnAwake = false;
		GameObject levelTags = global::Build.Plane("LevelTags", menu, "Bamboo");
		LevelTags tags = levelTags.Add<LevelTags>();
		// Makes BlockingPlane0 and BlockingPlane1, each with a CreditsPlane whose showing position
		// is z 5.
		for (int i = 0; i < 2; i++)
			global::Build.Plane("BlockingPlane" + i, menu, "BlockingPlane").Add<CreditsPlane>().showingPosition = new Vector3(0, 0, 5);

		CameraControl cc = global::Build.Obj("CameraControls", menu).Add<CameraControl>();
		// The one kitty made here is also handed to every Buttons in the last loop of Build.
		cc.player = Player.Prefab();
		// l and s take each Build.Screen call's listener and page root in turn. Whatever is built
		// before the next Screen call lands on the page s names at that time.
		AudioListener l;
		GameObject s;

		// Home.
		cc.home = global::Build.Screen("HomeScreen", "HomeCamera", menu, out l, out s); cc.audio_home = l;
		foreach (string b in new[] { "PlayMenu", "MyKitty", "Options", "Credits", "GameCenter" }) global::Build.Button(b, s);
		MainMenuBuyCreditsButton coinButton = global::Build.Plane("BuyCreditsCoin", s).Add<MainMenuBuyCreditsButton>();
		coinButton.coin = global::Build.Quad("SpinningCoin", coinButton.gameObject);
		coinButton.buttonParticle = global::Build.Obj("CoinSparkle", coinButton.gameObject).Add<ParticleSystem>();
		global::Build.Plane("GameCenterButton", s).Add<GameCenterButton>();
		// RescuedKitten1 to RescuedKitten4 take these values in order: RescuedKitten3, for one,
		// gets levelUnlock 17.
		int[] unlocks = { 6, 11, 17, 22 };
		for (int i = 0; i < unlocks.Length; i++)
		{
			GameObject kitten = global::Build.Plane("RescuedKitten" + (i + 1), s, "MainMenuKitten");
			kitten.Add<Animation>();
			kitten.Add<MainMenuKitten>().levelUnlock = unlocks[i];
		}
		// Each of MenuItem0 to MenuItem3 gets its own index as count and the home camera. Only
		// MenuItem0 gets the music.
		for (int i = 0; i < 4; i++)
		{
			GameObject item = global::Build.Plane("MenuItem" + i, s);
			item.Add<AudioSource>();
			UIMovement move = item.Add<UIMovement>();
			move.count = i;
			if (i == 0) move.mainMenuMusic = music;
			move.camera = cc.home;
		}

		// Credits.
		cc.credits = global::Build.Screen("CreditsScreen", "CreditsCamera", menu, out l, out s); cc.audio_credits = l;
		global::Build.Button("MainMenu", s);
		global::Build.Plane("Website", s).Add<CWButton>();

		// Level select: maps, levels, boss buttons and rank badges.
		cc.levelSelect = global::Build.Screen("LevelSelectScreen", "LevelSelectCamera", menu, out l, out s); cc.audio_levelSelect = l;
		global::Build.Button("MainMenu", s);
		MapControl maps = global::Build.Obj("MapControl", s).Add<MapControl>();
		// The indexes follow mapNames: 0 is Bamboo and 4 is Volcano. CameraControl takes only
		// indexes 1 to 4, and SkipBoss later takes 1 and 3.
		MapSelect[] map = new MapSelect[5];
		string[] mapNames = { "Bamboo", "Dojo", "Midnight", "Cave", "Volcano" };
		for (int i = 0; i < 5; i++)
		{
			// MapSelect lights its picture only while the map is hovered or chosen; the map's drawing stays under it.
			GameObject m = global::Build.Plane(mapNames[i], s);
			global::Build.Quad(mapNames[i] + "Drawing", m);
			m.Add<AudioSource>();
			map[i] = m.Add<MapSelect>();
			map[i].button = m;
			map[i].mapControl = maps;
			map[i].levelTags = tags;
		}
		maps.bamboo = map[0]; maps.dojo = map[1]; maps.midnight = map[2]; maps.cave = map[3]; maps.volcano = map[4];
		cc.dojoMap = map[1]; cc.midnightMap = map[2]; cc.caveMap = map[3]; cc.volcanoMap = map[4];
		// Every one of these nine buttons gets the level tags. Boss1Button is the only one without
		// a LevelSelect, so the LevelSelect loop near the end never reaches it.
		foreach (string b in new[] { "Level1", "Level2", "Level3", "Level4", "Level5", "BossButton", "Boss1Button", "Boss2Button", "Boss3Button" })
		{
			Buttons button = global::Build.Button(b, s);
			button.levelTag = tags;
			if (b != "Boss1Button") button.gameObject.Add<LevelSelect>().levelTag = tags;
		}
		for (int i = 1; i <= 6; i++) global::Build.Plane("RankDisplay" + i, s).Add<RankDisplay>();

		// Overlays over level select: the story pages and the buy-game prompt.
		Camera storyCamera = global::Build.Screen("StoryScreen", "StoryCamera", menu, out l, out s);
		Story story = global::Build.Plane("Story", s).Add<Story>();
		story.world1Story = Pages("Bamboo"); story.world2Story = Pages("Dojo"); story.world3Story = Pages("Midnight");
		story.world4Story = Pages("Cave"); story.world5Story = Pages("Volcano"); story.endgame = Pages("End");
		// buyGame is held for the closing loops, which give it to every Buttons and every
		// LevelSelect under Menu.
		Camera buyGame = global::Build.Screen("BuyGameScreen", "BuyGameCamera", menu, out l, out s);
		global::Build.Plane("BuyGameButton", s).Add<BuyGameButton>();
		global::Build.Plane("CancelBuyGame", s).Add<CancelBuyGame>();

		// The rate prompt and its reward.
		Camera rateReward = global::Build.Screen("RateRewardScreen", "RateRewardCamera", menu, out l, out s);
		global::Build.Plane("EarnCoinReward", s).Add<EarnCoinRewardButton>().rewardCredits = 250;
		global::Build.Screen("RateGameScreen", "RateGameCamera", menu, out l, out s);
		global::Build.Plane("RateGame", s).Add<RateGameButton>().rateRewardCamera = rateReward;
		global::Build.Plane("RateLater", s).Add<RateLaterButton>();
		global::Build.Plane("DontRate", s).Add<DontRateButton>();

		// Shop.
		cc.myKitty = global::Build.Screen("MyKittyScreen", "KittyCamera", menu, out l, out s); cc.audio_myKitty = l;
		// Shop.Build puts the shop's Home button as the first child of a "Shop" object under this
		// page, where the back-button lookup near the end finds it. The tutorial copy uses
		// "TutorialShop", and only the "Shop" build sets cc.creditsTab.
		Shop.Build(s, cc);
		cc.shopTutorial = global::Build.Screen("ShopTutorialScreen", "TutorialKittyCamera", menu, out l, out s); cc.audio_shopTutorial = l;
		global::Build.Button("ShopTutorialHome", s);
		Shop.Tutorial(s, cc);

		// Options.
		cc.options = global::Build.Screen("OptionsScreen", "OptionsCamera", menu, out l, out s); cc.audio_options = l;
		global::Build.Button("MainMenu", s);
		// SoundSwitch hides its button while muted; the button's frame stays, where a touch turns it back on.
		foreach (string b in new[] { "SoundButton", "MusicButton" }) global::Build.Quad(b + "Frame", global::Build.Plane(b, s).Add<SoundSwitch>().gameObject);
		// The two switches name each other as other, in both directions: Swype points at
		// ButtonSwitch and Button points at SwypeSwitch.
		ControlTypeSwitch swype = global::Build.Plane("SwypeSwitch", s).Add<ControlTypeSwitch>();
		ControlTypeSwitch buttons = global::Build.Plane("ButtonSwitch", s).Add<ControlTypeSwitch>();
		swype.type = ControlTypeSwitch.SwitchType.Swype; swype.other = buttons.gameObject;
		buttons.type = ControlTypeSwitch.SwitchType.Button; buttons.other = swype.gameObject;

		// The control chooser.
		cc.controlsCamera = global::Build.Screen("ControlScreen", "ControlsCamera", menu, out l, out s); cc.audio_controlsCamera = l;
		foreach (string b in new[] { "ControlSwype", "ControlButton" }) global::Build.Plane(b, s).Add<ControlButton>();

		// Play menu.
		cc.playMenu = global::Build.Screen("PlayMenuScreen", "PlayMenuCamera", menu, out l, out s); cc.audio_playMenu = l;
		// The controls camera these buttons take was set just above, so it must stay built before
		// this loop.
		foreach (string b in new[] { "LevelSelect", "Infinite", "TutorialSwype", "TutorialButton", "MainMenu" })
		{
			Buttons button = global::Build.Button(b, s);
			button.story = story;
			button.controlCamera = cc.controlsCamera;
		}

		// Pre-game screens.
		cc.preGame = global::Build.Screen("PreGameScreen", "PreGameCamera", menu, out l, out s); cc.audio_preGame = l;
		PreGame pre = global::Build.Obj("PreGame", s).Add<PreGame>();
		// Each Digits call makes a holder with the given name under this page, adds the given
		// number component and stands it at z 10.
		pre.expEarned = Digits<PreGameNumbers>("ExpEarned", s);
		pre.maxExp = Digits<PreGameNumbers>("MaxExp", s);
		pre.highScore = Digits<PreGameNumbers>("HighScore", s);
		foreach (string b in new[] { "Play", "LevelSelection", "MyKittyPre" }) global::Build.Button(b, s);
		// Only the level pre-game screen passes true and gets a Rank badge; the endless and boss
		// pre-game screens get none.
		PreGameCommon(s, true);
		foreach (string n in new[] { "LevelNumber", "WorldNumber" })
		{
			Numbers number = global::Build.Plane(n, s).Add<Numbers>();
			// WorldNumber gets mod 10 and LevelNumber gets 0. Each one gets its own twenty
			// materials, Number0 to Number19.
			number.mod = n == "WorldNumber" ? 10 : 0;
			number.numbers = new Material[20];
			for (int i = 0; i < 20; i++) number.numbers[i] = new Material("Number" + i);
		}

		cc.preGameEndless = global::Build.Screen("PreGameEndlessScreen", "PreGameEndlessCamera", menu, out l, out s); cc.audio_preGameEndless = l;
		PreEndless preEndless = global::Build.Obj("Endless Pregame", s).Add<PreEndless>();
		preEndless.topScore = Digits<EndlessPostScreenNumbers>("TopScore", s);
		preEndless.credits = Digits<EndlessPostScreenNumbers>("Credits", s);
		preEndless.experience = Digits<EndlessPostScreenNumbers>("Experience", s);
		foreach (string b in new[] { "PlayEndless", "BackEndless", "MyKittyPreEndless" }) global::Build.Button(b, s);
		PreGameCommon(s, false);

		// Each row holds the page root name, the camera name, the holder name and the third
		// button. Row 0 fills CameraControl's boss1 fields and row 1 its boss2 fields.
		string[][] bossPre = { new[] { "Boss1PreScreen", "Boss1PreCamera", "Boss 1 Pregame", "MyKittyPreFox" }, new[] { "Boss2PreScreen", "Boss2PreCamera", "Boss 2 Pregame", "MyKittyPreToad" } };
		for (int i = 0; i < 2; i++)
		{
			Camera c = global::Build.Screen(bossPre[i][0], bossPre[i][1], menu, out l, out s);
			if (i == 0) { cc.boss1Pre = c; cc.audio_boss1Pre = l; } else { cc.boss2Pre = c; cc.audio_boss2Pre = l; }
			BossPre bp = global::Build.Obj(bossPre[i][2], s).Add<BossPre>();
			bp.credits = Digits<EndlessPostScreenNumbers>("Credits", s);
			bp.experience = Digits<EndlessPostScreenNumbers>("Experience", s);
			bp.highScore = Digits<PreGameNumbers>("HighScore", s);
			bp.maxExp = Digits<PreGameNumbers>("MaxExp", s);
			bp.expEarned = Digits<PreGameNumbers>("ExpEarned", s);
			foreach (string b in new[] { "Play", "LevelSelection", bossPre[i][3] }) global::Build.Button(b, s);
			PreGameCommon(s, false);
		}

		// Results screens.
		cc.postGame = Results(menu, "PostGameScreen", "PostGameCamera", "PostGame", new[] { "Next", "Replay", "LevelSelection", "MyKittyPostGame", "Facebook", "Twitter" }, out l, out s);
		cc.audio_postGame = l;
		// s still names PostGameScreen's page here, so the kill count goes on that screen only.
		InFront(global::Build.Obj("KilledEnemies", s, "EnemyKillCount")).Add<EnemiesKilled>();
		cc.postGameLast = Results(menu, "PostGameLastScreen", "PostGameLastCamera", "PostGameLast", new[] { "Next", "ForcedLevelSelection", "MyKittyPostGameLast", "Replay", "Facebook", "Twitter" }, out l, out s);
		cc.audio_postGameLast = l;
		cc.boss1Post = Results(menu, "Boss1PostScreen", "Boss1PostCamera", "Boss 1 Postgame", new[] { "Next", "Replay", "ForcedLevelSelection", "Facebook", "Twitter" }, out l, out s);
		cc.audio_boss1Post = l;
		cc.boss2Post = Results(menu, "Boss2PostScreen", "Boss2PostCamera", "Boss 2 PostGame", new[] { "Next", "Replay", "ForcedLevelSelection", "Facebook", "Twitter" }, out l, out s);
		cc.audio_boss2Post = l;

		cc.postGameFail = global::Build.Screen("PostGameFailScreen", "PostGameFailCamera", menu, out l, out s); cc.audio_postGameFail = l;
		// PostFail and an AudioSource go on the camera's own object, as on the end-game screen.
		cc.postGameFail.gameObject.Add<AudioSource>();
		cc.postGameFail.gameObject.Add<PostFail>();
		foreach (string b in new[] { "Replay", "LevelSelection", "MainMenu" }) global::Build.Button(b, s);
		GameObject skip = global::Build.Plane("SkipBoss", s);
		skip.Add<AudioSource>();
		cc.skipBossButton = skip.Add<SkipBoss>();
		// The skip button gets the Dojo map (index 1) and the Cave map (index 3).
		cc.skipBossButton.dojoMap = map[1]; cc.skipBossButton.caveMap = map[3];

		cc.postGameEndless = global::Build.Screen("PostGameEndlessScreen", "PostGameEndlessCamera", menu, out l, out s); cc.audio_postGameEndless = l;
		PostGameEndless postEndless = global::Build.Obj("Endless Postgame", s).Add<PostGameEndless>();
		postEndless.distance = Digits<EndlessPostScreenNumbers>("Distance", s);
		postEndless.scoreObject = Digits<EndlessPostScreenNumbers>("Score", s);
		postEndless.expGained = Digits<EndlessPostScreenNumbers>("XPGained", s);
		postEndless.creditsEarned = Digits<EndlessPostScreenNumbers>("CreditsGained", s);
		postEndless.enemiesKilled = Digits<EndlessPostScreenNumbers>("EnemiesKilled", s);
		postEndless.topScore = Digits<EndlessPostScreenNumbers>("TopScore", s);
		postEndless.credits = Digits<EndlessPostScreenNumbers>("Credits", s);
		postEndless.experience = Digits<EndlessPostScreenNumbers>("Experience", s);
		foreach (string b in new[] { "ReplayEndless", "BackEndless", "FacebookEndless", "TwitterEndless" }) global::Build.Button(b, s);

		// Each row holds the root name, the camera name, the holder name and the first button.
		// Only row 0, the screen for a passed tutorial, gets FinishTutorial.
		string[][] tutorialPost = { new[] { "PostGameTutorialScreen", "PostGameTutorialCamera", "Tutorial Postgame", "Next" }, new[] { "PostGameTutorialFailScreen", "PostGameTutorialFailCamera", "Tutorial PostgameFail", "Replay" } };
		for (int i = 0; i < 2; i++)
		{
			Camera c = global::Build.Screen(tutorialPost[i][0], tutorialPost[i][1], menu, out l, out s);
			if (i == 0) { cc.postGameTutorial = c; cc.audio_postGameTutorial = l; } else { cc.postGameTutorialFail = c; cc.audio_postGameTutorialFail = l; }
			GameObject holder = global::Build.Obj(tutorialPost[i][2], s);
			ShowCredits show = holder.Add<ShowCredits>();
			show.credits = Digits<EndlessPostScreenNumbers>("Credits", s);
			show.experience = Digits<EndlessPostScreenNumbers>("Experience", s);
			show.tutorialEarnedCredits = Digits<PostScreenNumbers>("CreditsEarnedTutorial", s);
			if (i == 0) holder.Add<FinishTutorial>();
			global::Build.Button(tutorialPost[i][3], s);
			global::Build.Button("MainMenu", s);
		}

		cc.endGame = global::Build.Screen("EndGameScreen", "EndGameCamera", menu, out l, out s); cc.audio_endGame = l;
		cc.endGame.gameObject.Add<AudioSource>();
		cc.endGame.gameObject.Add<PostFail>();
		global::Build.Button("MainMenu", s);

		cc.loadingCamera = global::Build.Screen("LoadingScreen", "LoadingCamera", menu, out l, out s); cc.audio_loadingCamera = l;
		cc.loadingCamera.gameObject.Add<LoadingCamera>();

		// Sharing: the reward pop-up and the Twitter overlay.
		global::Build.Screen("SharingRewardScreen", "SharingRewardCamera", menu, out l, out s);
		global::Build.Plane("EarnSharingReward", s).Add<EarnCoinRewardButton>().rewardCredits = 100;
		Camera twitter = global::Build.Screen("TwitterScreen", "TwitterCamera", menu, out l, out s);
		TwitterOverlay overlay = global::Build.Plane("Overlay_Twitter", s).Add<TwitterOverlay>();
		// The overlay stands at z 12 with its collider set to 20 by 12. The Tweet plane is set to
		// z 10, two units short of the overlay.
		overlay.transform.localPosition = new Vector3(0, 0, 12);
		overlay.GetComponent<BoxCollider>().size = new Vector3(20, 12, 1);
		overlay.tweetButton = global::Build.Plane("Tweet", s).transform;
		overlay.tweetButton.localPosition = new Vector3(2, -1, 10);

		// The results screens' shop buttons rename the shop's back button, the one under "Shop".
		GameObject shopBack = cc.myKitty.transform.parent.Find("Shop").GetChild(0).gameObject;
		// Every Buttons under Menu is reached here, on every page including both shop copies, so
		// this loop must stay after the last screen is built.
		foreach (Buttons b in menu.GetComponentsInChildren<Buttons>())
		{
			b.buyGameCamera = buyGame;
			b.player = cc.player;
			b.targetBackButton = shopBack;
		}
		foreach (LevelSelect ls in menu.GetComponentsInChildren<LevelSelect>())
		{
			ls.buyGameCamera = buyGame;
			ls.story = story;
		}
		story.myCamera = storyCamera;
		// The menu's planes stand well above the levels that are loaded under it.
		menu.transform.position = new Vector3(0, 1000, 0);
		global::Build.Fill();
	}

	/// <summary>
	/// Three materials per world, such as "Dojo story 1" to "Dojo story 3".
	/// </summary>
	static Material[] Pages(string world)
	{
		return new[] { new Material(world + " story 1"), new Material(world + " story 2"), new Material(world + " story 3") };
	}

	/// <summary>
	/// Returns the holder itself, not the component, because the screen scripts' fields hold
	/// GameObjects.
	/// </summary>
	static GameObject Digits<T>(string name, GameObject screen) where T : Component
	{
		GameObject go = global::Build.Obj(name, screen);
		go.Add<T>();
		return InFront(go);
	}

	// A number's tiles are laid out from their holder, which stands in front of its screen's camera, as the HUD's score does.
	static GameObject InFront(GameObject holder)
	{
		holder.transform.localPosition = new Vector3(0, 0, 10);
		return holder;
	}

	// The speed button, the rank badge, the credits and the world name of a pre-game screen.
	static void PreGameCommon(GameObject screen, bool withRank)
	{
		global::Build.Plane("SpeedButton", screen, "SpeedButton").Add<SpeedButton>();
		// The rank badge's camera is the first Camera found on the screen or below it; indexing
		// [0] throws if there is none.
		if (withRank) global::Build.Plane("Rank", screen).Add<Ranking>().preGameCamera = screen.GetComponentsInChildren<Camera>()[0];
		InFront(global::Build.Obj("CreditsDisplay", screen)).Add<CreditsAndExperience>().inPreGame = true;
		global::Build.Plane("WorldName", screen, "WorldName").Add<WorldName>();
	}

	/// <summary>
	/// Builds one results page and returns its camera, passing back the page's listener and root
	/// through l and s. It also builds a bonus screen nested under that page rather than under
	/// Menu. For root "PostGameScreen", the bonus screen is named "PostGameScreenBonus" with the
	/// camera "PostGameCameraBonus".
	/// </summary>
	static Camera Results(GameObject menu, string root, string camera, string holder, string[] buttons, out AudioListener l, out GameObject s)
	{
		Camera c = global::Build.Screen(root, camera, menu, out l, out s);
		PostScreen post = global::Build.Obj(holder, s).Add<PostScreen>();
		GameObject earned = InFront(global::Build.Obj("CreditsEarned", s));
		PostScreenNumbers numbers = earned.Add<PostScreenNumbers>();
		post.creditsEarned = earned;
		GameObject bonusScreen;
		AudioListener bonusListener;
		// bonusScreen and bonusListener are kept apart from s, so the buttons, rank and credits
		// display built after this still go on the results page.
		Camera bonusCamera = global::Build.Screen(root + "Bonus", camera + "Bonus", s, out bonusListener, out bonusScreen);
		BonusScreen bonus = global::Build.Plane("Bonus", bonusScreen).Add<BonusScreen>();
		bonus.myCamera = bonusCamera;
		bonus.rank1 = global::Build.Plane("Rank1", bonusScreen);
		bonus.rank2 = global::Build.Plane("Rank2", bonusScreen);
		bonus.rank3 = global::Build.Plane("Rank3", bonusScreen);
		bonus.position1 = global::Build.Obj("Position1", bonusScreen).transform;
		bonus.position2 = global::Build.Obj("Position2", bonusScreen).transform;
		bonus.position3 = global::Build.Obj("Position3", bonusScreen).transform;
		bonus.position4 = global::Build.Obj("Position4", bonusScreen).transform;
		// The earned-credits read-out gets the bonus screen, which holds three rank planes and
		// four position markers.
		numbers.bonusScreen = bonus;
		foreach (string b in buttons) global::Build.Button(b, s);
		global::Build.Plane("Rank", s).Add<Ranking>().postGameCamera = c;
		InFront(global::Build.Obj("CreditsDisplay", s)).Add<CreditsAndExperience>().inPostGame = true;
		return c;
	}
}
