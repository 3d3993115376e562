/*
 * Keeps a Unity game's player progress and purchases: credits, experience, best score per level
 * slot, owned weapons, armor and skins, control choice and tutorial flags. Awake reads them from
 * PlayerPrefs, and each later change is written back at once. A shared Settings component, found
 * by tag, holds the currently selected item flags and the current map and sub-level. Buying and
 * ownership checks read those flags, and CalculateLevel turns map and sub-level into one of 27
 * slots that index the experience and reward tables. Billing events turn credit-pack purchases
 * into credits, social posts are prepared first and sent by a later call, and ad and analytics
 * calls are paced here.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class DatabaseUsage : MonoBehaviour {
	
	/// <summary>
	/// Shared Settings component. Its boolean flags name the item currently selected in the shop or
	/// loadout, and its currentMap and currentLevel choose the slot used by CalculateLevel.
	/// </summary>
	private Settings levelSettings;
	public int credits;
	public int experience;
	public bool connectToDatabase;
	/// <summary>
	/// Ownership flags, four tiers per item type, indexed 0 to 3 in step with the matching price
	/// arrays.
	/// </summary>
	private bool[] claws;
	private bool[] swords;
	private bool[] twins;
	private bool[] staves;
	private bool[] armor;
	private bool[] skins;
	/// <summary>
	/// Credit prices per tier, filled in GetLocalData. Tier 0 of each weapon type costs 0, and
	/// every skin costs 1500.
	/// </summary>
	private int[] clawPrices;
	private int[] swordPrices;
	private int[] twinPrices;
	private int[] staffPrices;
	private int[] armorPrices;
	private int[] skinPrices;
	/// <summary>
	/// Best score saved per level slot under the key "Exp n". A nonzero entry also counts toward
	/// GetMaxLevelUnlocked.
	/// </summary>
	private int[] expEarned;
	/// <summary>
	/// Score that counts as 100 percent for each slot, used for the rank percentage and the rank
	/// ratio.
	/// </summary>
	private int[] maxExp;
	private int[] maxEnemies;
	private string playerName;
	/// <summary>
	/// Credits paid for reaching each rank, per slot. In every slot the fighter value is twice and
	/// the master value three times the pupil value.
	/// </summary>
	private int[] pupilExp;
	private int[] fighterExp;
	private int[] masterExp;
	private bool swypeControl = true;
	private bool finishedTutorial;
	private int topEndlessScore;
	/// <summary>
	/// Starts at 50, but GetMaxLevelUnlocked overwrites it with a count computed from expEarned.
	/// </summary>
	public int maxLevelUnlocked = 50;
	public int enemyCount;
	/// <summary>
	/// Current durability per armor, indexed like armor[]. Buying an armor sets it to GetMaxArmor,
	/// ArmorHit lowers it by one, and RepairArmor raises it by one.
	/// </summary>
	private int[] armorRepairLevel;
	/// <summary>
	/// Facebook post waiting to be shown. postFacebookNow marks it pending so PostToFacebook shows
	/// it at most once.
	/// </summary>
	private Dictionary<string,string> currentPost;
	private bool postFacebookNow;
	private bool hasSelectedControl;
	private bool hasSeenShopTutorial;
	/// <summary>
	/// Counts calls to AttemptDisplayAd between interstitials. firstAdWasShown makes the very first
	/// call show a separate placement.
	/// </summary>
	private int adDisplayCount;
	private bool firstAdWasShown;
	private bool billingSupported;
	private bool initializedBilling;
	public bool connectedToTapJoy;
	/// <summary>
	/// Set to 10 again in Awake after loading, so BuyGame's check that it is below 4 fails unless
	/// something else lowers it.
	/// </summary>
	public int IOwnGame = 10;
	private Dictionary<string,string> toPostOnTwitter;
	/// <summary>
	/// Time.time values in seconds, used as cooldowns for share rewards (45 s) and for BuyGame (5
	/// s).
	/// </summary>
	private float lastTimeSharedFacebook;
	private float lastTimeSharedTwitter;
	private float lastBoughtGame;
	
	void Awake () {
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;


		// An object tagged "Settings" must be in the scene, or this line throws and nothing below
		// runs.
		levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
		// Price and table arrays are allocated before GetLocalData writes them by index. The five
		// 27-entry tables are then replaced by literal arrays there.
		armorPrices = new int[4];
		clawPrices = new int[4];
		staffPrices = new int[4];
		twinPrices = new int[4];
		swordPrices = new int[4];
		skinPrices = new int[4];
		maxExp = new int[27];
		maxEnemies = new int[27];
		pupilExp = new int[27];
		fighterExp = new int[27];
		masterExp = new int[27];
		// Must run before GetDatabaseData. SetWeaponToLastEquiped and the others called from there
		// use levelSettings, which is already assigned.
		GetLocalData();
		// Ownership, score and durability arrays must exist before GetDatabaseData, because its
		// local branch fills them by index.
		armor = new bool[4];
		claws = new bool[4];
		staves = new bool[4];
		twins = new bool[4];
		swords = new bool[4];
		skins = new bool[4];
		expEarned = new int[27];
		armorRepairLevel = new int[4];
		GetDatabaseData();
		IOwnGame = 10;

		// A stored 0, or a missing key, means false. Any other value means true.
		if(PlayerPrefs.GetInt("HasSeenShopTutorial", 0) == 0){
			hasSeenShopTutorial = false;
		} else {
			hasSeenShopTutorial = true;
		}

		if(PlayerPrefs.GetInt("SelectedControl", 0) == 0){
			hasSelectedControl = false;
		} else {
			hasSelectedControl = true;
		}

		// Launch counter, incremented once per Awake. LogButton reads it and logs only while it is
		// 1, that is, during the first launch.
		int newTimesLaunched = PlayerPrefs.GetInt("NumberOfTimesGamePlayed", 0) + 1;
		PlayerPrefs.SetInt("NumberOfTimesGamePlayed", newTimesLaunched);

	}

	public void Update(){
		// On Android the back key goes to the ad SDK first. If it reports that it handled the
		// press, nothing else here reacts.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape)){
			if(Chartboost.CBBinding.onBackPressed()){
				return;
			}
		}
	}
	
	public void EnableInAppPurchases()
	{
		// Guard so the handlers are subscribed only once. Subscribing twice would run each handler
		// twice per event and add credits twice per purchase.
		if( initializedBilling )
			return;
		
		initializedBilling = true;

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		// Starting billing raises either billingSupportedEvent or billingNotSupportedEvent.
		// BuyCredits acts only after the first of these.
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	// Use this for initialization
	void Start () {

		TwitterAndroid.init( "YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET" );
		FacebookAndroid.init( true );
	}

	void OnEnable() {
		// Starts the analytics session, which OnDisable ends, so the two stay paired with the
		// component's enabled state.
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);

		Chartboost.CBBinding.init();

	}

	void OnDisable () {
		FlurryAndroid.onEndSession();
	}

	#region Billing Events

	void billingSupportedEvent()
	{
		billingSupported = true;
		
		// Queries these seven SKUs. The owned purchases come back in queryInventorySucceededEvent.
		string[] skus = new string[] {"managed.creditpack.1","managed.creditpack.2","managed.creditpack.3","managed.creditpack.4","managed.creditpack.5","managed.creditpack.6", "managed.fullgame"};
		GoogleIAB.queryInventory( skus );
	}


	void billingNotSupportedEvent( string error )
	{
		billingSupported = false;
	}


	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		UnityEngine.Debug.Log( "queryInventorySucceededEvent" );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Each owned full-game or credit-pack purchase is consumed so it can be bought again. No
		// credits are granted here; only purchaseSucceededEvent adds credits.
		foreach(GooglePurchase purchase in purchases){
			if(purchase.productId == "managed.fullgame"){
				GoogleIAB.consumeProduct(purchase.productId);
			}else if(purchase.productId == "managed.creditpack.1" ||
			   purchase.productId == "managed.creditpack.2" ||
			   purchase.productId == "managed.creditpack.3" ||
			   purchase.productId == "managed.creditpack.4" ||
			   purchase.productId == "managed.creditpack.5" ||
			   purchase.productId == "managed.creditpack.6"){
				GoogleIAB.consumeProduct(purchase.productId);
			}
		}

	}


	void queryInventoryFailedEvent( string error )
	{
		UnityEngine.Debug.Log( "queryInventoryFailedEvent: " + error );
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		UnityEngine.Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}

	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		UnityEngine.Debug.Log( "purchaseSucceededEvent: " + purchase );

		// Only credit packs add credits and get consumed. Any other product leaves credits
		// unchanged but still reaches the save below.
		if(purchase.productId == "managed.creditpack.1" ||
		   purchase.productId == "managed.creditpack.2" ||
		   purchase.productId == "managed.creditpack.3" ||
		   purchase.productId == "managed.creditpack.4" ||
		   purchase.productId == "managed.creditpack.5" ||
		   purchase.productId == "managed.creditpack.6"){
			// Pack 1 adds 1000, pack 2 adds 2500, pack 3 adds 5000, pack 4 adds 10000, pack 5 adds
			// 45000 and pack 6 adds 100000 credits.
			if(purchase.productId == "managed.creditpack.1") {credits += 1000;}
			else if(purchase.productId == "managed.creditpack.2") {credits += 2500;}
			else if(purchase.productId == "managed.creditpack.3") {credits += 5000;}
			else if(purchase.productId == "managed.creditpack.4") {credits += 10000;}
			else if(purchase.productId == "managed.creditpack.5") {credits += 45000;}
			else if(purchase.productId == "managed.creditpack.6") {credits += 100000;}
					// Consuming the pack lets the same SKU be bought again later.
					GoogleIAB.consumeProduct(purchase.productId);
		}

		PlayerPrefs.SetInt("Credits", credits);

	}


	void purchaseFailedEvent( string error )
	{
		UnityEngine.Debug.Log( "purchaseFailedEvent: " + error );
	}


	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		UnityEngine.Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}


	void consumePurchaseFailedEvent( string error )
	{
		UnityEngine.Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
		#endregion


	public void PostLevelBeatTwitter(){
		// When not logged in, this only opens the login dialog and returns, so no post is
		// prepared. The caller must call again after login.
		if(TwitterAndroid.isLoggedIn() == false){
			TwitterAndroid.showLoginDialog();
			return;
		}

		GameObject.Find("Overlay_Twitter").GetComponent<TwitterOverlay>().Show();
		string Rank;
		
		// Rank comes from earned/max for the current slot as a float ratio: below 0.65 is Pupil,
		// 0.65 up to 0.95 is Fighter, and above that is Master. For example, 60/85 ≈ 0.706 gives
		// Fighter.
		if((float)GetEarnedExp()/GetMaxExp() < .65){
			Rank = "Pupil";
		} else if((float)GetEarnedExp()/GetMaxExp() >= .65 && (float)GetEarnedExp()/GetMaxExp() < .95){
			Rank = "Fighter";
		} else {
			Rank = "Master";
		}
		Dictionary<string,string> postParams = new Dictionary<string,string>();
		postParams.Add("status","Just earned " + Rank + " in Ninja Kitty!");

		// The post is only stored here. It is sent when ActualPostLevelBeatTwitter is called.
		toPostOnTwitter = postParams;

	}

	public void ActualPostLevelBeatTwitter (){
		// Sends whatever parameters PostLevelBeatTwitter or PostEndlessBeatTwitter last stored.
		TwitterAndroid.performRequest( "post", "1.1/statuses/update.json", toPostOnTwitter );
	}

	public void PostEndlessBeatTwitter(){
		if(TwitterAndroid.isLoggedIn() == false){
			TwitterAndroid.showLoginDialog();
			return;
		}
		GameObject.Find("Overlay_Twitter").GetComponent<TwitterOverlay>().Show();
		// The endless score is rounded up to a whole number before it goes into the status text.
		int endlessScore = Mathf.CeilToInt(GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore());
		Dictionary<string,string> postParams = new Dictionary<string,string>();
		postParams.Add("status","Just earned " + endlessScore + " in Ninja Kitty endless!");
		toPostOnTwitter = postParams;

	}

	public void PostLevelBeat(){

		string pictureLink;
		string Rank;
		// Same thresholds as the Twitter version. The ratio picks both the rank name and the rank
		// image.
		if((float)GetEarnedExp()/GetMaxExp() < .65){
			pictureLink = "http://images.example/NinjaKittyImages/pupilrank.png";
			Rank = "Pupil";
		} else if((float)GetEarnedExp()/GetMaxExp() >= .65 && (float)GetEarnedExp()/GetMaxExp() < .95){
			pictureLink = "http://images.example/NinjaKittyImages/fighterrank.png";
			Rank = "Fighter";
		} else {
			pictureLink = "http://images.example/NinjaKittyImages/masterrank.png";
			Rank = "Master";
		}
		// CalculateLevel is zero-based, so 1 is added for the level number shown in the post.
		int currentLevel = CalculateLevel()+1;
		
		currentPost = new Dictionary<string,string>() {
			{ "link", "http://game.example/beta/" },
			{ "name", "Just earned " + Rank + " in Ninja Kitty Level " + currentLevel },
			{ "picture", pictureLink },
			{ "caption", "Amazing"}
		};
		// Marked pending before the session checks. Without a session it asks for a login with
		// read permission; if either publish permission is missing it requests publish_actions;
		// only with both does it post now. Otherwise the post waits until PostToFacebook is
		// called.
		postFacebookNow = true;
		if( !FacebookAndroid.isSessionValid() )
		{
			string[] readPermissions = new string[] { "email" };
			FacebookAndroid.loginWithReadPermissions( readPermissions );
		}
		else if( !FacebookAndroid.getSessionPermissions().Contains( "publish_stream" ) || !FacebookAndroid.getSessionPermissions().Contains( "publish_actions" ))
		{
			string[] publishPermissions = new string[] { "publish_actions" };
			FacebookAndroid.reauthorizeWithPublishPermissions( publishPermissions, FacebookSessionDefaultAudience.EVERYONE );
		}
		else
		{
			PostToFacebook();
		}

	}

	public void PostToFacebook(){
		// Shows the dialog only while a post is pending. Clearing the flag afterwards makes
		// repeated calls do nothing.
		if(postFacebookNow){
			FacebookAndroid.showDialog( "stream.publish", currentPost );
		}
		postFacebookNow = false;
	}

	public void PostEndlessBeat(){
		// Needs an object named "ScoreDisplay" in the scene. The score is rounded up as in the
		// Twitter version.
		int endlessScore = Mathf.CeilToInt(GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore());
		
		currentPost = new Dictionary<string,string>() {
			{ "link", "http://game.example/beta/" },
			{ "name", "Just earned " + endlessScore + " in Ninja Kitty endless mode!" },
			{ "picture", "http://images.example/NinjaKittyImages/endlessrankimage5.png" },
			{ "caption", "Woah"}
		};
		postFacebookNow = true;
		// Same three-way session and permission flow as PostLevelBeat.
		if( !FacebookAndroid.isSessionValid() )
		{
			string[] readPermissions = new string[] { "email" };
			FacebookAndroid.loginWithReadPermissions( readPermissions );
		}
		else if( !FacebookAndroid.getSessionPermissions().Contains( "publish_stream" ) || !FacebookAndroid.getSessionPermissions().Contains( "publish_actions" ))
		{
			string[] publishPermissions = new string[] { "publish_actions" };
			FacebookAndroid.reauthorizeWithPublishPermissions( publishPermissions, FacebookSessionDefaultAudience.EVERYONE );
		}
		else
		{
			PostToFacebook();
		}
	}

	private void GetLocalData(){
		// Tier prices per weapon type: 0, 1000, 3000 and 6000. Armor costs 0, 1250, 3500 and
		// 10000.
		swordPrices[0] = 0;
		swordPrices[1] = 1000;
		swordPrices[2] = 3000;
		swordPrices[3] = 6000;
		twinPrices[0] = 0;
		twinPrices[1] = 1000;
		twinPrices[2] = 3000;
		twinPrices[3] = 6000;
		staffPrices[0] = 0;
		staffPrices[1] = 1000;
		staffPrices[2] = 3000;
		staffPrices[3] = 6000;
		clawPrices[0] = 0;
		clawPrices[1] = 1000;
		clawPrices[2] = 3000;
		clawPrices[3] = 6000;
		armorPrices[0] = 0;
		armorPrices[1] = 1250;
		armorPrices[2] = 3500;
		armorPrices[3] = 10000;
		skinPrices[0] = 1500;
		skinPrices[1] = 1500;
		skinPrices[2] = 1500;
		skinPrices[3] = 1500;
		
		// One entry per level slot, 27 in all, indexed by CalculateLevel. Slots 5 and 16 hold 1
		// here, and GetMaxLevelUnlocked treats those two slots as unlocked even without a score.
		maxEnemies = new int[] {7,  8,  9,  15, 19, 1, 
								10, 10, 15, 20, 28, 11, 
								17, 17, 28, 31, 1,  19, 
								19, 26, 31, 42, 21, 29, 
								29, 42, 46};
		
		maxExp = new int[]     {85,  87,  94,  104, 124, 150, 
								95,  97,  117, 131, 158, 106, 
								122, 134, 172, 189, 250, 140, 
								145, 187, 213, 273, 173, 213, 
								231, 296, 319};

		pupilExp = new int[]   {30,  35,  40,  45,  50 , 75, 
								55,  60,  65,  70,  75,  80,
								85,  90,  95,  100, 125, 105,
								110, 115, 120, 125, 130, 135,
								140, 145, 150};

		fighterExp = new int[] {60,  70,  80,  90,  100, 150, 
								110, 120, 130, 140, 150, 160,
								170, 180, 190, 200, 250, 210,
								220, 230, 240, 250, 260, 270,
								280, 290, 300};

		masterExp = new int[]  {90,  105, 120, 135, 150, 225, 
								165, 180, 195, 210, 225, 240,
								255, 270, 285, 300, 375, 315,
								330, 345, 360, 375, 390, 405,
								420, 435, 450};

	}

	private void GetDatabaseData(){
		// With connectToDatabase set, fixed strings written in this method are parsed by splitting
		// on quote, colon and bracket separators instead of a JSON parser. Keys land at even
		// indexes and values at odd ones: '[{"A":"x","B":"y"}]' splits to A, x, B, y, so words[1]
		// is x.
		if(connectToDatabase){
			string test = "[{\"UserName\":\"Jordan\",\"Credits\":\"53\",\"Experience\":\"120\"}]";
			string[] seperators={"[{\"", "\":\"", "\",\"", "\"}]", "\"},{\""};
			string[] words=test.Split(seperators,System.StringSplitOptions.RemoveEmptyEntries);
			
			playerName = words[1];
			
			// On a parse failure TryParse stores 0, so credits and experience become 0.
			int.TryParse(words[3], out credits);
			int.TryParse(words[5], out experience);
			UnityEngine.Debug.Log("First " + playerName + ", " + credits + ", " + experience);

			test = "[{\"EquipmentID\":\"0\",\"Owned\":\"1\"},{\"EquipmentID\":\"1\",\"Owned\":\"0\"}]";
			words=test.Split(seperators,System.StringSplitOptions.RemoveEmptyEntries);
			for(int x = 0; x < words.Length; x++){
				UnityEngine.Debug.Log(words[x]);
			}
			UnityEngine.Debug.Log("Second " + words[3] + ", " + words[7]);

			test = "[{\"EndlessScore\":\"120\"}]";
			words=test.Split(seperators,System.StringSplitOptions.RemoveEmptyEntries);
			// words[1] is the first value in the string, here the endless score.
			int.TryParse(words[1], out topEndlessScore);

			test = "[{\"EndlessScore\":\"120\"}]";
			words=test.Split(seperators,System.StringSplitOptions.RemoveEmptyEntries);
			int lastWeaponEquiped = 5;
			int.TryParse(words[1], out lastWeaponEquiped);
			SetWeaponToLastEquiped(lastWeaponEquiped);

			test = "[{\"Level\":\"1\",\"Experience\":\"50\"},{\"Level\":\"2\",\"Experience\":\"20\"}]";
			words=test.Split(seperators,System.StringSplitOptions.RemoveEmptyEntries);
		} else {
			playerName = string.Empty;
			// Local branch: every value comes from PlayerPrefs. Credits default to 9999999 when
			// the "Credits" key is absent.
			credits = PlayerPrefs.GetInt("Credits", 9999999);
			experience = PlayerPrefs.GetInt("Experience", 0);

			// Tier 0 of the four weapon types is always owned, so the loops for those types start
			// at 1. The armor and skin loops start at 0.
			claws[0] = true;
			staves[0] = true;
			twins[0] = true;
			swords[0] = true;

			for(int x = 0; x < armor.Length; x++){
				if(PlayerPrefs.GetInt("Armor " + x, 0) == 0){
					armor[x] = false;
				} else {
					armor[x] = true;
				}
			}
			for(int x = 1; x < claws.Length; x++){
				if(PlayerPrefs.GetInt("Claws " + x, 0) == 0){
					claws[x] = false;
				} else {
					claws[x] = true;
				}
			}
			for(int x = 1; x < staves.Length; x++){
				if(PlayerPrefs.GetInt("Staves " + x, 0) == 0){
					staves[x] = false;
				} else {
					staves[x] = true;
				}
			}
			for(int x = 1; x < twins.Length; x++){
				if(PlayerPrefs.GetInt("Twins " + x, 0) == 0){
					twins[x] = false;
				} else {
					twins[x] = true;
				}
			}
			for(int x = 1; x < swords.Length; x++){
				if(PlayerPrefs.GetInt("Swords " + x, 0) == 0){
					swords[x] = false;
				} else {
					swords[x] = true;
				}
			}
			for(int x = 0; x < skins.Length; x++){
				// Skin keys are 1-based ("Skins 1" to "Skins 4") for array indexes 0 to 3,
				// matching the keys Buy writes.
				if(PlayerPrefs.GetInt("Skins " + (x + 1), 0) == 0){
					skins[x] = false;
				} else {
					skins[x] = true;
				}
			}
			topEndlessScore = PlayerPrefs.GetInt("Endless Score", 0);
			// Restores the skin first, then the weapon, then the armor. A missing weapon key gives
			// 8, which is staves1, and a missing armor key gives -1, which selects no armor.
			SetSkinToLastEquiped(PlayerPrefs.GetInt("Last Skin", 0));
			SetWeaponToLastEquiped(PlayerPrefs.GetInt("Last Weapon", 8));
			SetArmorToLastEquiped(PlayerPrefs.GetInt("Last Armor", -1));
			for(int x = 0; x < expEarned.Length; x++){
				expEarned[x] = PlayerPrefs.GetInt("Exp " + x, 0);
			}

			if(PlayerPrefs.GetInt("Tutorial", 0) == 0){
				finishedTutorial = false;
			} else {
				finishedTutorial = true;
			}

			// A missing durability key gives 0.
			armorRepairLevel[0] = PlayerPrefs.GetInt("Armor Repair 0", 0);
			armorRepairLevel[1] = PlayerPrefs.GetInt("Armor Repair 1", 0);
			armorRepairLevel[2] = PlayerPrefs.GetInt("Armor Repair 2", 0);
			armorRepairLevel[3] = PlayerPrefs.GetInt("Armor Repair 3", 0);

			// A missing key gives 1, so swipe control is on by default.
			if(PlayerPrefs.GetInt("Swype",1) == 0){
				swypeControl = false;
			} else {
				swypeControl = true;
			}

			if(PlayerPrefs.GetInt("SelectedControl",0) == 0){
				hasSelectedControl = false;
			} else {
				hasSelectedControl = true;
			}
		}
	}

	/// <summary>
	/// Checks every selected flag on Settings in a fixed order and buys each item that is selected,
	/// affordable and not yet owned, so one call can buy several. Some branches save and return at
	/// once, which skips all later checks.
	/// </summary>
	public bool Buy(){
		int previousCredits = credits;
		// claws[0] gets no PlayerPrefs key. At load it is set owned in any case.
		if(levelSettings.claw1 && credits >= clawPrices[0] && !claws[0]){
			credits -= clawPrices[0];
			claws[0] = true;
		}
		if(levelSettings.claw2 && credits >= clawPrices[1] && !claws[1]){
			credits -= clawPrices[1];
			claws[1] = true;
			PlayerPrefs.SetInt("Claws 1", 1);
		}
		if(levelSettings.claw3 && credits >= clawPrices[2] && !claws[2]){
			credits -= clawPrices[2];
			claws[2] = true;
			PlayerPrefs.SetInt("Claws 2", 1);
		}
		if(levelSettings.claw4 && credits >= clawPrices[3] && !claws[3]){
			credits -= clawPrices[3];
			claws[3] = true;
			PlayerPrefs.SetInt("Claws 3", 1);
		}
		
		if(levelSettings.swords1 && credits >= swordPrices[0] && !swords[0]){
			credits -= swordPrices[0];
			swords[0] = true;
			PlayerPrefs.SetInt("Swords 0", 1);
		}
		if(levelSettings.swords2 && credits >= swordPrices[1] && !swords[1]){
			credits -= swordPrices[1];
			swords[1] = true;
			PlayerPrefs.SetInt("Swords 1", 1);
		}
		if(levelSettings.swords3 && credits >= swordPrices[2] && !swords[2]){
			credits -= swordPrices[2];
			swords[2] = true;
			PlayerPrefs.SetInt("Swords 2", 1);
		}
		if(levelSettings.swords4 && credits >= swordPrices[3] && !swords[3]){
			credits -= swordPrices[3];
			swords[3] = true;
			PlayerPrefs.SetInt("Swords 3", 1);
		}
		
		if(levelSettings.staves1 && credits >= staffPrices[0] && !staves[0]){
			credits -= staffPrices[0];
			staves[0] = true;
			PlayerPrefs.SetInt("Staves 0", 1);
		}
		if(levelSettings.staves2 && credits >= staffPrices[1] && !staves[1]){
			credits -= staffPrices[1];
			staves[1] = true;
			PlayerPrefs.SetInt("Staves 1", 1);
		}
		if(levelSettings.staves3 && credits >= staffPrices[2] && !staves[2]){
			credits -= staffPrices[2];
			staves[2] = true;
			PlayerPrefs.SetInt("Staves 2", 1);
		}
		if(levelSettings.staves4 && credits >= staffPrices[3] && !staves[3]){
			credits -= staffPrices[3];
			staves[3] = true;
			PlayerPrefs.SetInt("Staves 3", 1);
		}
		
		if(levelSettings.twins1 && credits >= twinPrices[0] && !twins[0]){
			credits -= twinPrices[0];
			twins[0] = true;
			PlayerPrefs.SetInt("Twins 0", 1);
		}
		if(levelSettings.twins2 && credits >= twinPrices[1] && !twins[1]){
			credits -= twinPrices[1];
			twins[1] = true;
			PlayerPrefs.SetInt("Twins 1", 1);
		}
		if(levelSettings.twins3 && credits >= twinPrices[2] && !twins[2]){
			credits -= twinPrices[2];
			twins[2] = true;
			PlayerPrefs.SetInt("Twins 2", 1);
		}
		if(levelSettings.twins4 && credits >= twinPrices[3] && !twins[3]){
			credits -= twinPrices[3];
			twins[3] = true;
			PlayerPrefs.SetInt("Twins 3", 1);
		}
		
		// Armor tier 0 costs 0. Once bought, it saves credits and returns true at once, and no
		// later armor or skin is checked.
		if(levelSettings.darkArmor && credits >= armorPrices[0] && !armor[0]){
			credits -= armorPrices[0];
			armor[0] = true;
			PlayerPrefs.SetInt("Armor 0", 1);
			// The durability cap is read after the ownership flag is set, so the new armor counts.
			// For example, owning armor[0] and buying armor[2] gives GetMaxArmor() = 3.
			PlayerPrefs.SetInt("Armor Repair 0", GetMaxArmor());
			armorRepairLevel[0] = GetMaxArmor();
			PlayerPrefs.SetInt("Credits", credits);
			return true;
		}
		if(levelSettings.dragonArmor && credits >= armorPrices[1] && !armor[1]){
			credits -= armorPrices[1];
			armor[1] = true;
			PlayerPrefs.SetInt("Armor 1", 1);
			PlayerPrefs.SetInt("Armor Repair 1", GetMaxArmor());
			armorRepairLevel[1] = GetMaxArmor();
		}
		if(levelSettings.samuraiArmor && credits >= armorPrices[2] && !armor[2]){
			credits -= armorPrices[2];
			armor[2] = true;
			PlayerPrefs.SetInt("Armor 2", 1);
			PlayerPrefs.SetInt("Armor Repair 2", GetMaxArmor());
			armorRepairLevel[2] = GetMaxArmor();
		}
		if(levelSettings.shadowArmor && credits >= armorPrices[3] && !armor[3]){
			credits -= armorPrices[3];
			armor[3] = true;
			PlayerPrefs.SetInt("Armor 3", 1);
			PlayerPrefs.SetInt("Armor Repair 3", GetMaxArmor());
			armorRepairLevel[3] = GetMaxArmor();
		}

		// Each skin branch saves and returns after the first skin bought.
		if(levelSettings.skin1 && credits >= skinPrices[0] && !skins[0]){
			credits -= skinPrices[0];
			skins[0] = true;
			PlayerPrefs.SetInt("Skins 1", 1);
			PlayerPrefs.SetInt("Credits", credits);
			return true;
		}
		if(levelSettings.skin2 && credits >= skinPrices[1] && !skins[1]){
			credits -= skinPrices[1];
			skins[1] = true;
			PlayerPrefs.SetInt("Skins 2", 1);
			PlayerPrefs.SetInt("Credits", credits);
			return true;
		}
		if(levelSettings.skin3 && credits >= skinPrices[2] && !skins[2]){
			credits -= skinPrices[2];
			skins[2] = true;
			PlayerPrefs.SetInt("Skins 3", 1);
			PlayerPrefs.SetInt("Credits", credits);
			return true;
		}
		if(levelSettings.skin4 && credits >= skinPrices[3] && !skins[3]){
			credits -= skinPrices[3];
			skins[3] = true;
			PlayerPrefs.SetInt("Skins 4", 1);
			PlayerPrefs.SetInt("Credits", credits);
			return true;
		}
		
		// True only if credits changed. Buying an item priced 0 in a branch that does not return
		// leaves credits equal, so the call returns false.
		if(previousCredits != credits){
			PlayerPrefs.SetInt("Credits", credits);
			return true;
		} else {
			return false;
		}
	}
	
	public void UpdateLevelScore(int newScore)
	{
		// Reaching the slot that equals maxLevelUnlocked moves the unlock count forward by one
		// before the buttons are refreshed.
		if(CalculateLevel() == maxLevelUnlocked)
		{
			maxLevelUnlocked++;
		}

		// These named buttons and the rank displays below must exist in the scene. GameObject.Find
		// returns null for a missing one, and the call on it throws.
		GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
		GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
		GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
		GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
		GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
		GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
		GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();

		// Only a better score replaces the stored best for the slot. Experience and credits still
		// grow by the full score on every call.
		if(newScore > GetEarnedExp())
		{
			expEarned[CalculateLevel()] = newScore;
			PlayerPrefs.SetInt("Exp " + CalculateLevel(),newScore);
		}

		experience += newScore;
		credits += newScore;

		PlayerPrefs.SetInt("Credits", credits);
		PlayerPrefs.SetInt("Experience", experience);

		GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
		GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
		GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
		GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
		GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
		GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
	}

	public void EarnExpAndCreditsEndless(int ammount){
		credits += ammount;
		// Adds credits and keeps the highest endless score. Experience is not changed.
		if(ammount > topEndlessScore){
			topEndlessScore = ammount;
		}

		PlayerPrefs.SetInt("Credits", credits);
		PlayerPrefs.SetInt("Endless Score", topEndlessScore);
	}

	public void RewardCredits(int newCredits){
		credits += newCredits;
		PlayerPrefs.SetInt("Credits", credits);
	}

	public void RewardCreditsSharingFacebook(){
		// 45-second cooldown measured with Time.time from startup. For example, a call at 10 s
		// compares 10 > 0 + 45, which is false, so nothing is shown. This method adds no credits
		// itself; it only enables the reward camera and the planes.
		if(Time.time > lastTimeSharedFacebook + 45){
			lastTimeSharedFacebook = Time.time;
			GameObject.Find("SharingRewardCamera").GetComponent<Camera>().enabled = true;
			foreach (GameObject blocker in GameObject.FindGameObjectsWithTag("BlockingPlane")){
				blocker.GetComponent<CreditsPlane>().Show();
			}
		}
	}
	public void RewardCreditsSharingTwitter(){
		if(Time.time > lastTimeSharedTwitter + 45){
			lastTimeSharedTwitter = Time.time;
			GameObject.Find("SharingRewardCamera").GetComponent<Camera>().enabled = true;
			foreach (GameObject blocker in GameObject.FindGameObjectsWithTag("BlockingPlane")){
				blocker.GetComponent<CreditsPlane>().Show();
			}
		}
	}

	public int GetTopScore(){
		return topEndlessScore;
	}
	
	private void SetWeaponToLastEquiped(int itemID){
		// Weapon and equipment selections are cleared first, so an ID outside 4 to 19 leaves none
		// selected.
		levelSettings.clearWeapons();
		levelSettings.clearEquip();
		switch(itemID){
				// IDs run four per type in the order claws (4 to 7), staves (8 to 11), twins (12
				// to 15) and swords (16 to 19).
				case 4:	levelSettings.claw1 = true; break;
				case 5:	levelSettings.claw2 = true; break;
				case 6:	levelSettings.claw3 = true; break;
				case 7:	levelSettings.claw4 = true; break;
				case 8:	levelSettings.staves1 = true; break;
				case 9:	levelSettings.staves2 = true; break;
				case 10: levelSettings.staves3 = true; break;
				case 11: levelSettings.staves4 = true; break;
				case 12: levelSettings.twins1 = true; break;
				case 13: levelSettings.twins2 = true; break;
				case 14: levelSettings.twins3 = true; break;
				case 15: levelSettings.twins4 = true; break;
				case 16: levelSettings.swords1 = true; break;
				case 17: levelSettings.swords2 = true; break;
				case 18: levelSettings.swords3 = true; break;
				case 19: levelSettings.swords4 = true; break;
		}
		levelSettings.LockWeapon();
	}

	private void SetArmorToLastEquiped(int itemID){
		// -1 leaves the current selection untouched, because it returns before anything is
		// cleared.
		if(itemID == -1){
			return;
		}
		levelSettings.clearEquip();
		switch(itemID){
			// IDs here map 0 to samurai, 1 to dark, 2 to dragon and 3 to shadow. That order
			// differs from the armor[] indexes used by Buy and IOwnArmor (dark 0, dragon 1,
			// samurai 2, shadow 3).
			case 0: levelSettings.samuraiArmor = true; break;
			case 1: levelSettings.darkArmor = true; break;
			case 2: levelSettings.dragonArmor = true; break;
			case 3: levelSettings.shadowArmor = true; break;
		}
		levelSettings.LockWeapon();
	}

	private void SetSkinToLastEquiped(int skinID){
		// Skin IDs are 1-based. 0 or any other value selects no skin and clears nothing.
		switch(skinID){
			case 1: levelSettings.skin1 = true; break;
			case 2: levelSettings.skin2 = true; break;
			case 3: levelSettings.skin3 = true; break;
			case 4: levelSettings.skin4 = true; break;
		}
		levelSettings.LockWeapon();
	}

	public int GetMaxLevelUnlocked(){
		// Counts consecutive slots from 0 that have a saved score. Slots 5 and 16 count even
		// without one, and the first other empty slot stops the count. For example, scores in
		// slots 0 to 4 only give 0 to 4 (5), then slot 5 (6), then slot 6 stops, so the result is
		// 6.
		maxLevelUnlocked = 0;
		for(int x = 0; x < expEarned.Length; x++)
		{
			if(expEarned[x] > 0)
			{
				maxLevelUnlocked++;
			}
			else if(x == 5 || x == 16)
			{
				maxLevelUnlocked++;
			}
			else
			{
				break;
			}
		}
		return maxLevelUnlocked;
	}
	
	public int GetEndlessScore(){
		return topEndlessScore;
	}
	
	public bool IOwn(){
		// The first selected flag decides, checked in the order claws, swords, staves, twins. With
		// nothing selected the result is false.
		if(levelSettings.claw1)
		{
			return claws[0];
		}
		if(levelSettings.claw2)
		{
			return claws[1];
		}
		if(levelSettings.claw3)
		{
			return claws[2];
		}
		if(levelSettings.claw4)
		{
			return claws[3];
		}
		
		if(levelSettings.swords1)
		{
			return swords[0];
		}
		if(levelSettings.swords2)
		{
			return swords[1];
		}
		if(levelSettings.swords3)
		{
			return swords[2];
		}
		if(levelSettings.swords4)
		{
			return swords[3];
		}
		
		if(levelSettings.staves1)
		{
			return staves[0];
		}
		if(levelSettings.staves2)
		{
			return staves[1];
		}
		if(levelSettings.staves3)
		{
			return staves[2];
		}
		if(levelSettings.staves4)
		{
			return staves[3];
		}
		
		if(levelSettings.twins1)
		{
			return twins[0];
		}
		if(levelSettings.twins2)
		{
			return twins[1];
		}
		if(levelSettings.twins3)
		{
			return twins[2];
		}
		if(levelSettings.twins4)
		{
			return twins[3];
		}
		return false;
	}
	
	public bool IOwnArmor(){
		if(levelSettings.darkArmor)
		{
			return armor[0];
		}
		if(levelSettings.dragonArmor)
		{
			return armor[1];
		}
		if(levelSettings.samuraiArmor)
		{
			return armor[2];
		}
		if(levelSettings.shadowArmor)
		{
			return armor[3];
		}
		// With no armor selected the result is true, unlike the weapon and skin checks, which
		// return false.
		return true;
	}
	
	public bool IOwnSkin(){
		if(levelSettings.skin1)
		{
			return skins[0];
		}
		if(levelSettings.skin2)
		{
			return skins[1];
		}
		if(levelSettings.skin3)
		{
			return skins[2];
		}
		if(levelSettings.skin4)
		{
			return skins[3];
		}
		return false;
	}
	
	public bool IOwn(string type, int number)
	{
		if(type == "Claws")
		{
			// Only the upper bound is checked. A negative number is handled only for Skins, where
			// it means true.
			if(number >= claws.Length)
			{
				return false;
			}
			return claws[number];
		}
		if(type == "Swords")
		{
			if(number >= swords.Length)
			{
				return false;
			}
			return swords[number];
		}
		if(type == "Staves")
		{
			if(number >= staves.Length)
			{
				return false;
			}
			return staves[number];
		}
		if(type == "Twins")
		{
			if(number >= twins.Length)
			{
				return false;
			}
			return twins[number];
		}
		if(type == "Armor")
		{
			if(number >= armor.Length)
			{
				return false;
			}
			return armor[number];
		}
		if(type == "Skins")
		{
			if(number >= skins.Length)
			{
				return false;
			}
			if(number < 0)
			{
				return true;
			}
			return skins[number];
		}
		if(type == "Credits")
		{
			return false;
		}
		return false;
	}
	
	public int GetCurrentLevelRank(){
		float precentage = GetPercentage();
		// Percentage 0 gives 0. In the two named scenes the bands are below 80, below 100, and
		// 100. Elsewhere they are up to 65, up to 95, and above 95. For example, 60 of 85 gives 70
		// percent, so rank 2.
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene")
		{
			if(precentage == 0){
				return 0;
			}
			if(precentage < 80)
			{
				return 1;
			}
			if(precentage < 100)
			{
				return 2;
			}
			return 3;
		}
		else
		{
			if(precentage == 0){
				return 0;
			}
			if(precentage <= 65)
			{
				return 1;
			}
			if(precentage <= 95)
			{
				return 2;
			}
			return 3;
		}
	}
	
	public int GetRankNow(){ //calculates the value of actual rank
		// Same bands and result as GetCurrentLevelRank.
		float precentage = GetPercentage();
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene")
		{
			if(precentage == 0){
				return 0;
			}
			if(precentage < 80)
			{
				return 1;
			}
			if(precentage < 100)
			{
				return 2;
			}
			return 3;
		}
		else
		{
			if(precentage == 0){
				return 0;
			}
			if(precentage <= 65)
			{
				return 1;
			}
			if(precentage <= 95)
			{
				return 2;
			}
			return 3;
		}
	}
	
	public int GetMaxExp(){
		return maxExp[CalculateLevel()];
	}

	public int GetEarnedExp(){
		return expEarned[CalculateLevel()];
	}
	
	public int GetPercentage() {
		// The float division avoids integer truncation, and the result is capped at 100 and then
		// truncated. For example, 60/85*100 = 70.58 gives 70.
		float returnValue = ((float)expEarned[CalculateLevel()]/(float)maxExp[CalculateLevel()])*100;
		if(returnValue > 100){
			returnValue = 100;
		}
		return (int)returnValue;
	}

	public int GetPercentage(int atLevel) {
		// Same as the method above, but for a given slot instead of the current one. atLevel must
		// be 0 to 26.
		float returnValue = ((float)expEarned[atLevel]/(float)maxExp[atLevel])*100;
		if(returnValue > 100){
			returnValue = 100;
		}
		return (int)returnValue;
	}
	
	public int GetMaxEnemies(){
		return maxEnemies[CalculateLevel()];
	}
	
	public string GetName(){
		return playerName;
	}

	private int CalculateLevel(){
		// Each map has a base slot: Bamboo 0, Dojo 6, Midnight 11, Cave 17, Volcano 22. Sub-levels
		// 2 to 6 add currentLevel − 1, and any other sub-level adds 0. For example, Cave level 3
		// gives 17 + 2 = 19. An unknown map uses base 0.
		int calculatedLevel = 0;

		if(levelSettings.currentMap == "Bamboo"){
			calculatedLevel = 0;
		}
		if(levelSettings.currentMap == "Dojo"){
			calculatedLevel = 6;
		}
		if(levelSettings.currentMap == "Midnight"){
			calculatedLevel = 11;
		}
		if(levelSettings.currentMap == "Cave"){
			calculatedLevel = 17;
		}
		if(levelSettings.currentMap == "Volcano"){
			calculatedLevel = 22;
		}
		if(levelSettings.currentLevel == 2)
		{
			calculatedLevel++;
		}
		if(levelSettings.currentLevel == 3)
		{
			calculatedLevel += 2;
		}
		if(levelSettings.currentLevel == 4)
		{
			calculatedLevel += 3;
		}
		if(levelSettings.currentLevel == 5)
		{
			calculatedLevel += 4;
		}
		if(levelSettings.currentLevel == 6)
		{
			calculatedLevel += 5;
		}
		return calculatedLevel;
	}

	public int GetMaxArmor(){
		// Highest owned armor tier plus one, from 4 down to 0. This is also the durability cap
		// used for purchases and repairs.
		if(armor[3]){
			return 4;
		}
		if(armor[2]){
			return 3;
		}
		if(armor[1]){
			return 2;
		}
		if(armor[0]){
			return 1;
		}
		return 0;
	}

	public int GetArmorStrength(int armorID){
		return armorRepairLevel[armorID];
	}

	public int GetArmorRepairCost(int armorID){
		// Repair cost by current durability while below the cap: 0 costs 50, 1 costs 75, 2 costs
		// 125, 3 costs 200. At or above the cap it is 0.
		if(armorRepairLevel[armorID] < GetMaxArmor()){
			if(armorRepairLevel[armorID] == 0){
				return 50;
			}
			if(armorRepairLevel[armorID] == 1){
				return 75;
			}
			if(armorRepairLevel[armorID] == 2){
				return 125;
			}
			if(armorRepairLevel[armorID] == 3){
				return 200;
			}
		}
		return 0;
	}

	public void ArmorHit(int armorID){
		// Lowers durability by one and saves it under the same key that GetDatabaseData reads.
		armorRepairLevel[armorID]--;
		PlayerPrefs.SetInt("Armor Repair " + armorID, armorRepairLevel[armorID]);
	}

	public void RepairArmor(int armorID){
		// One step per call. Credits must be strictly greater than the cost, so with 75 credits at
		// durability 1 (cost 75) nothing happens.
		if(GetMaxArmor() > armorRepairLevel[armorID] && credits > GetArmorRepairCost(armorID)){
			credits -= GetArmorRepairCost(armorID);
			armorRepairLevel[armorID]++;
			PlayerPrefs.SetInt("Armor Repair " + armorID, armorRepairLevel[armorID]);
			PlayerPrefs.SetInt("Credits", credits);
		}
	}

	public void FinishTutorial(){
		// Runs once. The flag saved under "Tutorial" blocks later calls from adding the 100
		// experience and 50 credits again.
		if(!finishedTutorial){
			finishedTutorial = true;
			experience += 100;
			credits += 50;
			PlayerPrefs.SetInt("Tutorial", 1);
			PlayerPrefs.SetInt("Experience", experience);
			PlayerPrefs.SetInt("Credits", credits);
			FlurryAndroid.logEvent("TutorialComplete", false);
		}
	}

	public bool IsTutorialComplete(){
		return finishedTutorial;
	}

	public bool IsLowQuality(){
		return false;
	}

	public void BuyCredits(int creditPackage){
		// Indexes 0 to 5 map to packs 1 to 6. Other values, or billing not supported, do nothing.
		// Credits are added later in purchaseSucceededEvent.
		if(billingSupported){
			if(creditPackage == 0) {GoogleIAB.purchaseProduct("managed.creditpack.1");}
			else if(creditPackage == 1) {GoogleIAB.purchaseProduct("managed.creditpack.2");}
			else if(creditPackage == 2) {GoogleIAB.purchaseProduct("managed.creditpack.3");}
			else if(creditPackage == 3) {GoogleIAB.purchaseProduct("managed.creditpack.4");}
			else if(creditPackage == 4) {GoogleIAB.purchaseProduct("managed.creditpack.5");}
			else if(creditPackage == 5) {GoogleIAB.purchaseProduct("managed.creditpack.6");}
		}
		
	}

	public void BuyGame(){
		// Needs more than 500 credits and at least 5 seconds since the last purchase.
		if(IOwnGame < 4 && credits > 500 && Time.time - lastBoughtGame > 5f) {
			lastBoughtGame = Time.time;
			credits -= 500;
			IOwnGame++;
			PlayerPrefs.SetInt("I Own Game", IOwnGame);
		}
	}

	public int RewardPupil(){
		// Adds the rank reward for the current slot, saves it and returns it. The Get versions
		// below return the same value without adding it.
		int creditsEarned = pupilExp[CalculateLevel()];
		credits += creditsEarned;
		PlayerPrefs.SetInt("Credits", credits);
		return creditsEarned;
	}

	public int RewardFighter(){
		int creditsEarned = fighterExp[CalculateLevel()];
		credits += creditsEarned;
		PlayerPrefs.SetInt("Credits", credits);
		return creditsEarned;
	}

	public int RewardMaster(){
		int creditsEarned = masterExp[CalculateLevel()];
		credits += creditsEarned;
		PlayerPrefs.SetInt("Credits", credits);
		return creditsEarned;
	}

	public int GetRewardPupil(){
		int creditsEarned = pupilExp[CalculateLevel()];
		return creditsEarned;
	}
	
	public int GetRewardFighter(){
		int creditsEarned = fighterExp[CalculateLevel()];
		return creditsEarned;
	}
	
	public int GetRewardMaster(){
		int creditsEarned = masterExp[CalculateLevel()];
		return creditsEarned;
	}

	public void SetSwypeControl(bool setTo){
		// Any call marks the control as chosen, even when the same setting is chosen again, and
		// logs the choice to analytics.
		hasSelectedControl = true;
		PlayerPrefs.SetInt("SelectedControl", 1);
		swypeControl = setTo;
		Dictionary<string, string> customParams = new Dictionary<string, string>();
		if(swypeControl){
			customParams.Add("ControlType", "Swype");
		} else {
			customParams.Add("ControlType", "Button");
		}
		FlurryAndroid.logEvent("ControlSelected",customParams);
		if(setTo){
			PlayerPrefs.SetInt("Swype",1);
		} else {
			PlayerPrefs.SetInt("Swype",0);
		}
	}

	public bool GetSwypeControl(){
		return swypeControl;
	}

	public bool HasSelectedControl(){
		return hasSelectedControl;
	}

	public bool HasSeenShopTutorial(){
		return hasSeenShopTutorial;
	}

	public void SeeShopTutorial(){
		hasSeenShopTutorial = true;
		PlayerPrefs.SetInt("HasSeenShopTutorial",1);
	}

	public void AttemptDisplayAd(){
		// The first call shows the "First" placement, and the −1 here cancels the +1 below, so the
		// counter stays at 0. The next call reaches 1 and caches an ad, the one after that reaches
		// 2, and the fourth reaches 3. At 3 it shows the cached ad and resets to 0, or caches one
		// and drops back to 2 so the next call tries again.
		if(!firstAdWasShown){
			firstAdWasShown = true;
			Chartboost.CBBinding.showInterstitial("First");
			adDisplayCount -=1;
		}

		adDisplayCount+=1;
		
		if(adDisplayCount == 1){
			Chartboost.CBBinding.cacheInterstitial("AnyLocation");
		}
		
		if(adDisplayCount>2){
			if(Chartboost.CBBinding.hasCachedInterstitial("AnyLocation")){
				Chartboost.CBBinding.showInterstitial("AnyLocation");
				adDisplayCount = 0;
			} else {
				Chartboost.CBBinding.cacheInterstitial("AnyLocation");
				adDisplayCount -=1;
			}
		}
	}

	public void LogButton(string newButton){
		// Logs only during the first launch, while the counter from Awake is at most 1.
		if(PlayerPrefs.GetInt("NumberOfTimesGamePlayed", 0) > 1){
			return;
		}
		FlurryAndroid.logEvent("ButtonPressed: " + newButton, false);
	}

}
