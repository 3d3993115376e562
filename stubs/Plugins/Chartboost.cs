// Stand-in for the Chartboost ad plug-in (Chartboost.CBBinding): calls are recorded; no ad is ever
// cached, so none is shown, and the back key is never taken by an ad.
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		/// <summary>What the game asked, in order.</summary>
		public static readonly List<string> calls = new List<string>();

		public static void init() { calls.Add("init"); }
		public static void cacheInterstitial(string location) { calls.Add("cacheInterstitial " + location); }
		public static bool hasCachedInterstitial(string location) { return false; }
		public static void showInterstitial(string location) { calls.Add("showInterstitial " + location); }
		public static bool onBackPressed() { calls.Add("onBackPressed"); return false; }
	}
}
