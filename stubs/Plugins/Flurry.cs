// Stand-in for the Prime31 Flurry analytics plug-in for Android (FlurryAndroid): sessions and events
// are recorded and printed, nothing is sent.
using System.Collections.Generic;

public static class FlurryAndroid
{
	/// <summary>What the game asked, in order.</summary>
	public static readonly List<string> calls = new List<string>();
	static void Record(string call) { calls.Add(call); System.Console.WriteLine("[Flurry] " + call); }

	public static void onStartSession(string apiKey, bool initializeAds, bool enableTestAds) { Record("onStartSession"); }
	public static void onEndSession() { Record("onEndSession"); }
	public static void logEvent(string eventName, bool isTimed) { Record("logEvent " + eventName); }
	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> kv in parameters) pairs.Add(kv.Key + "=" + kv.Value);
		Record("logEvent " + eventName + " " + string.Join("; ", pairs));
	}
}
