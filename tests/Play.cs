using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as a player would, each test with fresh saved data and fresh stand-ins.</summary>
public static class Play
{
	public static string Prefs;

	/// <summary>Starts the game with no saved data and waits until the menu has slid in.</summary>
	public static void Start()
	{
		Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid().ToString("N") + ".txt");
		Restart();
	}

	/// <summary>Starts the program again on the same saved data.</summary>
	public static void Restart()
	{
		PlayerPrefs.path = Prefs;
		FacebookAndroid.Reset();
		TwitterAndroid.Reset();
		GoogleIAB.answerPurchasesAsPaid = false;
		Random.seed = 7;
		Game.Start();
		Host.Wait(5);
	}

	public static void Tap(string name)
	{
		Assert.True(Game.Visible(name) != null, name + " is not on the screen " + Game.Screen());
		Game.Run("tap " + name);
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Settings Settings { get { return Find<Settings>("Settings"); } }
	public static DatabaseUsage Database { get { return Find<DatabaseUsage>("DatabaseAccess"); } }
}
