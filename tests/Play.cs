using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as a player would, each test with fresh saved data and fresh stand-ins.</summary>
public static class Play
{
	public static string Prefs;

	/// <summary>Starts the game with no saved data, a store that does not pay, and waits until the menu has slid in.</summary>
	public static void Start()
	{
		GoogleIAB.testStorePays = false;
		Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid().ToString("N") + ".txt");
		Restart();
	}

	/// <summary>Starts the program again on the same saved data, and waits (5 s: until the menu has slid in).</summary>
	public static void Restart(float wait = 5)
	{
		bool pays = GoogleIAB.testStorePays;
		Host.Quit();
		PlayerPrefs.path = Prefs;
		FacebookAndroid.Reset();
		TwitterAndroid.Reset();
		GoogleIAB.Reset();
		GoogleIAB.testStorePays = pays;
		FlurryAndroid.calls.Clear();
		Chartboost.CBBinding.calls.Clear();
		Random.seed = 7;
		Game.Start();
		Host.Wait(wait);
	}

	public static void Tap(string name)
	{
		Assert.True(Game.Visible(name, true) != null, name + " is not on the screen " + Game.Screen());
		Game.Run("tap " + name);
	}

	/// <summary>The number drawn in digit tiles under a display, least significant tile first.</summary>
	public static int Number(GameObject display)
	{
		int value = 0, scale = 1;
		foreach (Transform tile in display.transform)
		{
			if (tile == null) continue;
			string m = tile.renderer.material.name;
			value += (m[m.Length - 1] - '0') * scale;
			scale *= 10;
		}
		return value;
	}

	/// <summary>Saved data as the game would have left it, before the program starts.</summary>
	public static void Saved(params object[] pairs)
	{
		Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid().ToString("N") + ".txt");
		PlayerPrefs.path = Prefs;
		for (int i = 0; i < pairs.Length; i += 2) PlayerPrefs.SetInt((string)pairs[i], (int)pairs[i + 1]);
	}

	/// <summary>From Home to Bamboo level 1 through the menu: the control chosen, the story read, Play.</summary>
	public static void IntoBambooLevel1(bool swipe = true, bool fast = false)
	{
		Tap("PlayMenu");
		Tap("LevelSelect");
		if (Game.Screen().Contains("ControlsCamera")) Tap(swipe ? "ControlSwype" : "ControlButton");
		Tap("Level1");
		while (Game.Screen().Contains("StoryCamera")) Tap("Story");
		if (fast) Tap("SpeedButton");
		Tap("Play");
	}

	/// <summary>From level select: a map, one of its stages, the story if it has one, and Play.</summary>
	public static void IntoLevel(string map, string stage)
	{
		if (Game.Screen() != "LevelSelectCamera")
		{
			Tap("PlayMenu");
			Tap("LevelSelect");
			if (Game.Screen().Contains("ControlsCamera")) Tap("ControlSwype");
		}
		Tap(map);
		Tap(stage);
		while (Game.Screen().Contains("StoryCamera")) Tap("Story");
		Tap("Play");
	}

	/// <summary>Plays the level just loaded to its end, fighting all the way; its module count is shortened to one.</summary>
	public static void FinishLevel()
	{
		typeof(LevelController).GetField("l" + Settings.currentLevel + "ModuleCount").SetValue(Find<LevelController>("LevelController"), 1);
		Host.Wait(3.7f);
		for (int i = 0; i < 30 && Game.Screen() == "Main Camera + GUICamera"; i++) Keep("right", 0.4f, 12);
	}

	/// <summary>Saved data with the shadow armor worn and whole: four more lives for a long run or fight.</summary>
	public static void Armored()
	{
		PlayerPrefs.SetInt("Armor 3", 1);
		PlayerPrefs.SetInt("Armor Repair 3", 4);
		PlayerPrefs.SetInt("Last Armor", 3);
	}

	/// <summary>Saved experience for the stages before the given index, so that it is unlocked.</summary>
	public static void Unlocked(int stage)
	{
		object[] pairs = new object[stage * 2];
		for (int i = 0; i < stage; i++) { pairs[2 * i] = "Exp " + i; pairs[2 * i + 1] = 1; }
		Saved(pairs);
	}

	public static CharacterClass Kitty { get { return (CharacterClass)Object.FindObjectOfType(typeof(CharacterClass)); } }

	/// <summary>Swipes for that many seconds, every so many frames: left tail-whips, right swings the weapon.</summary>
	public static void Keep(string swipe, float seconds, int every)
	{
		for (int frames = 0; frames < seconds / Host.step; frames += every)
		{
			Host.Swipe(swipe == "left" ? -60 : 60, 0);
			Host.Frames(every);
		}
	}

	/// <summary>Plays a boss fight as a player would: jumps what lies on the track ahead, tail-whips a bomb, a shell or an enemy
	/// about to hit, throws a shuriken now and then; until the condition holds or the time is up.</summary>
	public static void Fight(float seconds, System.Func<bool> until)
	{
		int lastJump = -100, lastWhip = -100;
		for (int f = 0; f < seconds / Host.step && !until(); f++)
		{
			CharacterClass k = Kitty;
			Vector3 fwd = k.transform.forward;
			foreach (string tag in new[] { "FoxObstacle", "Shell", "Untagged", "EnemyStand" })
				foreach (GameObject o in GameObject.FindGameObjectsWithTag(tag))
				{
					bool jump = tag == "FoxObstacle";
					Vector3 d = o.transform.position - k.transform.position;
					d.y = 0;
					if (!jump && o.GetComponent<FoxBomb>() == null && o.GetComponent<Shells>() == null && tag != "EnemyStand") continue;
					float ahead = Vector3.Dot(d, fwd);
					if (ahead < 0 || ahead > (jump ? 4f : 3f) || (d - fwd * ahead).magnitude > 1.2f) continue;
					if (jump && f - lastJump > 30) { Host.Key(KeyCode.UpArrow); lastJump = f; }
					if (!jump && f - lastWhip > 16) { Host.Key(KeyCode.LeftArrow); lastWhip = f; }
				}
			if (f % 90 == 45) Host.Key(KeyCode.Space);
			Host.Frame();
		}
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Settings Settings { get { return Find<Settings>("Settings"); } }
	public static DatabaseUsage Database { get { return Find<DatabaseUsage>("DatabaseAccess"); } }
}
