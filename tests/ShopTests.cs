/*
 * Checks the kitty shop: prices and tier order when buying, unequipping armor and skins, what
 * leaving keeps worn, the tutorial shown only once and its hints, the armor repair panel, and
 * progress kept over a restart. State is read through Settings, DatabaseUsage, PlayerPrefs keys
 * and the material names of shop objects.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	static void OpenShop()
	{
		Play.Tap("MyKitty");
		if (Game.Screen() == "TutorialKittyCamera") { Play.Tap("ShopTutorialHome"); Play.Tap("MyKitty"); }
	}

	[Fact]
	public void BuyingSpendsThePriceSavesOwnershipAndNeedsTheTierBefore()
	{
		Play.Start();
		OpenShop();
		int credits = Play.Database.credits;
		Play.Tap("Claws");
		Play.Tap("Weapons3");
		// Tier 3 claws can't be bought until tier 2 is owned.
		Assert.False(Play.Find<KittyEquip>("BuyButton").renderer.enabled);
		// Game.Run taps without Play.Tap's on-screen check, to show that a hidden Buy button does
		// nothing.
		Game.Run("tap BuyButton");
		Assert.Equal(credits, Play.Database.credits);
		Assert.False(Play.Database.IOwn("Claws", 2));
		Play.Tap("Weapons2");
		Assert.True(Play.Find<KittyEquip>("BuyButton").renderer.enabled);
		// The thousands tile of the 1000 price reads 1.
		Assert.Equal("priceDisplayNumbers1", GameObject.Find("PriceDigit3").renderer.material.name);
		Play.Tap("BuyButton");
		Assert.Equal(credits - 1000, Play.Database.credits);
		// Weapons2 is saved one index lower, as "Claws 1".
		Assert.Equal(1, PlayerPrefs.GetInt("Claws 1", 0));
		Play.Tap("Weapons3");
		Assert.True(Play.Find<KittyEquip>("BuyButton").renderer.enabled);
	}

	[Fact]
	public void ArmorAndSkinsAreUnequippedAndLeavingTheShopKeepsWhatIsWorn()
	{
		Play.Start();
		OpenShop();
		Play.Tap("Armor");
		Play.Tap("Weapons1");
		Play.Tap("BuyButton");
		Play.Tap("EquipButton");
		Assert.True(Play.Settings.IsEquiped("Armor", 1));
		Play.Tap("EquipButton");
		Assert.False(Play.Settings.IsEquiped("Armor", 1));
		// A second equip tap takes armor off and saves "Last Armor" as -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("Last Armor", 0));
		Play.Tap("Skins");
		Play.Tap("Fur2");
		Play.Tap("BuyButton");
		Play.Tap("EquipButton");
		Assert.True(Play.Settings.skin2L);
		Play.Tap("EquipButton");
		Assert.False(Play.Settings.skin2L);
		// Taking a skin off falls back to skin 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Last Skin", -1));

		Play.Tap("Staves");
		Play.Tap("Weapons2");
		// Tapping an item not owned only tries it on.
		Assert.True(Play.Settings.staves2);
		Play.Tap("Home");
		Assert.True(Play.Settings.staves1);
		// Leaving with Home puts back the staff worn before.
		Assert.False(Play.Settings.staves2);
	}

	[Fact]
	public void TheShopTutorialShowsOnTheFirstVisitOnly()
	{
		Play.Start();
		Play.Tap("BuyCreditsCoin");
		Host.Wait(1.1f);
		Assert.Equal("TutorialKittyCamera", Game.Screen());
		// The flag is saved on the first visit, so both the next visit and a restart open
		// KittyCamera directly.
		Assert.Equal(1, PlayerPrefs.GetInt("HasSeenShopTutorial", 0));
		Play.Tap("ShopTutorialHome");
		Assert.Equal("HomeCamera", Game.Screen());
		Play.Tap("MyKitty");
		Assert.Equal("KittyCamera", Game.Screen());
		Play.Restart();
		Play.Tap("MyKitty");
		Assert.Equal("KittyCamera", Game.Screen());
	}

	[Fact]
	public void TheShopTutorialsHintsLeadThroughOnePurchaseAndHoldHomeUntilTheLastStep()
	{
		Play.Start();
		Play.Tap("MyKitty");
		Assert.Equal("TutorialKittyCamera", Game.Screen());
		string[] steps = { "Claws", "Weapons2", "BuyButton", "EquipButton" };
		for (int i = 0; i < steps.Length; i++)
		{
			// Hint i+1 stands over step i, and Home does nothing until that step is done.
			Assert.True(GameObject.Find("ShopHint" + (i + 1)).renderer.enabled);
			Play.Tap("Home");
			Assert.Equal("TutorialKittyCamera", Game.Screen());
			Play.Tap(steps[i]);
			Assert.False(GameObject.Find("ShopHint" + (i + 1)).renderer.enabled);
			Assert.True(GameObject.Find("ShopHint" + (i + 2)).renderer.enabled);
		}
		Assert.True(Play.Database.IOwn("Claws", 1));
		// The same Weapons2 purchase is owned as Claws 1 and worn as Claws 2.
		Assert.True(Play.Settings.IsEquiped("Claws", 2));
		Play.Tap("Home");
		Assert.Equal("HomeCamera", Game.Screen());
	}

	[Fact]
	public void TheRepairPanelShowsTheArmorsStrengthAndItsCost()
	{
		Play.Saved("Armor 1", 1, "Armor Repair 1", 0, "Armor 0", 1, "Armor Repair 0", 2, "Last Armor", 2, "HasSeenShopTutorial", 1);
		Play.Restart();
		Play.Tap("MyKitty");
		Play.Tap("Armor");
		Play.Tap("Weapons2");
		Host.Frames(2);
		// Armor saved at 0 repair counts as 0, and its slot reads broken.
		Assert.Equal(0, Play.Settings.GetArmor());
		Assert.Equal("broken", Play.Find<RepairArmorHUD>("ArmorSlot1").renderer.material.name);
		Assert.True(Play.Find<RepairArmorButton>("RepairArmorButton").renderer.enabled);
		Assert.Equal(50, Play.Number(GameObject.Find("RepairCost")));
		Play.Tap("RepairArmorButton");
		Host.Frames(2);
		Assert.Equal("full", Play.Find<RepairArmorHUD>("ArmorSlot1").renderer.material.name);
		// After one repair the next costs 75.
		Assert.Equal(75, Play.Number(GameObject.Find("RepairCost")));
		// The 7 stands left of the 5.
		Transform cost = GameObject.Find("RepairCost").transform;
		Camera shop = GameObject.Find("KittyCamera").camera;
		// Child 0, the least significant tile for Play.Number, lies further right on screen.
		Assert.True(shop.WorldToScreenPoint(cost.GetChild(0).position).x > shop.WorldToScreenPoint(cost.GetChild(1).position).x);
	}

	[Fact]
	public void ProgressIsKeptAcrossARestart()
	{
		Play.Start();
		Play.Tap("PlayMenu");
		Play.Tap("TutorialButton");
		Play.Find<LevelController>("LevelController").l1ModuleCount = 1;
		Host.Wait(3.7f);
		// With one module, tapping Right until the tutorial results appear ends it, up to 40 taps.
		for (int i = 0; i < 40 && Game.Screen() == "Main Camera + GUICamera + ControlCamera"; i++) { Play.Tap("Right"); Host.Wait(0.3f); }
		Assert.Equal("PostGameTutorialCamera", Game.Screen());
		Play.Tap("MainMenu");
		Play.Tap("MyKitty");
		Play.Tap("ShopTutorialHome");
		Play.Tap("MyKitty");
		Play.Tap("Swords");
		Play.Tap("Weapons2");
		Play.Tap("BuyButton");
		Play.Tap("EquipButton");
		Play.Tap("Home");
		PlayerPrefs.SetInt("Exp 0", 40);
		PlayerPrefs.SetInt("Endless Score", 77);
		int credits = Play.Database.credits;

		Play.Restart();
		DatabaseUsage db = Play.Database;
		Assert.Equal(credits, db.credits);
		Assert.True(db.IsTutorialComplete());
		Assert.False(db.GetSwypeControl());
		Assert.True(db.IOwn("Swords", 1));
		Assert.True(Play.Settings.IsEquiped("Swords", 2));
		Assert.Equal(77, db.GetTopScore());
		// Only Exp 0 saved means one level unlocked.
		Assert.Equal(1, db.GetMaxLevelUnlocked());
		Assert.True(db.HasSeenShopTutorial());
	}
}
