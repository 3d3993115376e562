// Stand-in for the Prime31 Facebook plug-in for Android (FacebookAndroid, FacebookManager). No network:
// each call is recorded, printed and answered through the plug-in's own events: a log-in opens a session with
// the permissions asked, a re-authorisation adds them, and a dialog completes.
using System;
using System.Collections.Generic;

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<string> dialogFailedEvent;
	public static event Action<object> graphRequestCompletedEvent;
	public static event Action<string> graphRequestFailedEvent;
	public static event Action<object> restRequestCompletedEvent;
	public static event Action<string> restRequestFailedEvent;
	public static event Action<bool> facebookComposerCompletedEvent;
	public static event Action<string> reauthorizationFailedEvent;
	public static event Action reauthorizationSucceededEvent;

	internal static void SessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
	internal static void Reauthorized() { if (reauthorizationSucceededEvent != null) reauthorizationSucceededEvent(); }
	internal static void DialogCompleted(string url) { if (dialogCompletedWithUrlEvent != null) dialogCompletedWithUrlEvent(url); }
}

public static class FacebookAndroid
{
	/// <summary>What the game asked, in order.</summary>
	public static readonly List<string> calls = new List<string>();
	static void Record(string call) { calls.Add(call); System.Console.WriteLine("[Facebook] " + call); }
	static bool session;
	static readonly List<object> permissions = new List<object>();

	/// <summary>Logs out and forgets the calls (a fresh device).</summary>
	public static void Reset() { calls.Clear(); session = false; permissions.Clear(); }
	public static void init(bool printKeyHash) { Record("init"); }
	public static bool isSessionValid() { return session; }
	public static List<object> getSessionPermissions() { return new List<object>(permissions); }
	public static void loginWithReadPermissions(string[] perms)
	{
		Record("loginWithReadPermissions " + string.Join(",", perms));
		session = true;
		foreach (string p in perms) if (!permissions.Contains(p)) permissions.Add(p);
		FacebookManager.SessionOpened();
	}
	public static void reauthorizeWithPublishPermissions(string[] perms, FacebookSessionDefaultAudience defaultAudience)
	{
		Record("reauthorizeWithPublishPermissions " + string.Join(",", perms) + " " + defaultAudience);
		foreach (string p in perms) if (!permissions.Contains(p)) permissions.Add(p);
		FacebookManager.Reauthorized();
	}
	public static void showDialog(string dialogType, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> kv in parameters) pairs.Add(kv.Key + "=" + kv.Value);
		Record("showDialog " + dialogType + " " + string.Join("; ", pairs));
		FacebookManager.DialogCompleted("fbconnect://success?post_id=" + calls.Count);
	}
}
