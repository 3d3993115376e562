// Stand-in for the Chartboost ad plug-in (Chartboost.CBBinding): calls are recorded and printed; no ad is ever
// cached, so none is shown, and the back key is never taken by an ad.
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		/// <summary>What the game asked, in order.</summary>
		public static readonly List<string> calls = new List<string>();
		static void Record(string call) { calls.Add(call); System.Console.WriteLine("[Chartboost] " + call); }

		public static void init() { Record("init"); }
		public static void cacheInterstitial(string location) { Record("cacheInterstitial " + location); }
		public static bool hasCachedInterstitial(string location) { return false; }
		public static void showInterstitial(string location) { Record("showInterstitial " + location); }
		public static bool onBackPressed() { Record("onBackPressed"); return false; }
	}
}
