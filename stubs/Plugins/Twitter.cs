// Stand-in for the Prime31 Twitter plug-in for Android (TwitterAndroid). No network: each call is
// recorded and printed; the log-in dialog logs the player in.
using System.Collections.Generic;

public static class TwitterAndroid
{
	/// <summary>What the game asked, in order.</summary>
	public static readonly List<string> calls = new List<string>();
	static void Record(string call) { calls.Add(call); System.Console.WriteLine("[Twitter] " + call); }
	static bool loggedIn;

	/// <summary>Logs out and forgets the calls (a fresh device).</summary>
	public static void Reset() { calls.Clear(); loggedIn = false; }
	public static void init(string consumerKey, string consumerSecret) { Record("init"); }
	public static bool isLoggedIn() { return loggedIn; }
	public static void showLoginDialog() { Record("showLoginDialog"); loggedIn = true; }
	public static void performRequest(string methodType, string path, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		if (parameters != null) foreach (KeyValuePair<string, string> kv in parameters) pairs.Add(kv.Key + "=" + kv.Value);
		Record("performRequest " + methodType + " " + path + " " + string.Join("; ", pairs));
	}
}
