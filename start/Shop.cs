using UnityEngine;

/// <summary>
/// The shop screen, MyKitty: the category tabs, the four items and the five furs, the buy, equip and
/// repair buttons with the repair read-outs, and the credit packs. The back button sits under "Shop"
/// (under "TutorialShop" in the shop tutorial's copy), so it takes the name DataTransfer stashes for it.
/// </summary>
public static class Shop
{
	public static void Build(GameObject screen, CameraControl cc, string holder = "Shop")
	{
		GameObject shop = global::Build.Obj(holder, screen);
		global::Build.Button("Home", shop);

		SelectionControl sc = global::Build.Obj("SelectionControl", screen).Add<SelectionControl>();
		EquipmentSelection pictures = global::Build.Plane("ItemPictures", screen).Add<EquipmentSelection>();
		DescriptionScreen description = global::Build.Plane("Description", screen).Add<DescriptionScreen>();
		GameObject textPlane = global::Build.Plane("ItemText", screen);
		WeaponStatsBackgroundPlane stats = global::Build.Plane("WeaponStats", screen).Add<WeaponStatsBackgroundPlane>();
		CreditsPlane armorRepair = Panel("ArmorRepair", screen);
		GameObject[] prices = new GameObject[5];
		for (int i = 0; i < prices.Length; i++) prices[i] = global::Build.Plane("PriceDigit" + i, screen);

		GameObject buy = global::Build.Plane("BuyButton", screen);
		buy.Add<AudioSource>();
		KittyEquip buyButton = buy.Add<KittyEquip>();
		GameObject equip = global::Build.Plane("EquipButton", screen);
		equip.Add<AudioSource>();
		equip.Add<CreditsPlane>();
		EquipButton equipButton = equip.Add<EquipButton>();

		// The items: four tiers, then the default fur and four skins.
		string[] names = { "Weapons1", "Weapons2", "Weapons3", "Weapons4", "Fur0", "Fur1", "Fur2", "Fur3", "Fur4" };
		EQSelection[] items = new EQSelection[names.Length];
		pictures.selections = new EquipmentSelection[4];
		pictures.buyIt = new GameObject[4];
		for (int i = 0; i < names.Length; i++)
		{
			GameObject item = global::Build.Plane(names[i], screen);
			item.Add<AudioSource>();
			items[i] = item.Add<EQSelection>();
			items[i].SC = sc;
			items[i].descScreen = description;
			items[i].buyButton = buy;
			items[i].equipButton = equip;
			items[i].cameraController = cc;
			items[i].armorRepair = armorRepair;
			items[i].weaponStatsBkgPlane = stats;
			items[i].textPlane = textPlane;
			items[i].priceDisplayPlanes = prices;
			if (i < 4)
			{
				items[i].equips = pictures.selections[i] = global::Build.Plane("Picture" + (i + 1), screen).Add<EquipmentSelection>();
				pictures.buyIt[i] = global::Build.Plane("BuyIt" + (i + 1), screen);
			}
			else items[i].equips = pictures;
		}
		sc.item1 = items[0]; sc.item2 = items[1]; sc.item3 = items[2]; sc.item4 = items[3];
		sc.fur0 = items[4]; sc.fur1 = items[5]; sc.fur2 = items[6]; sc.fur3 = items[7]; sc.fur4 = items[8];

		// The credit packs and their buy button.
		GameObject packBuy = global::Build.Plane("BuyCredits", screen);
		packBuy.Add<CreditsPlane>();
		packBuy.Add<BuyCreditsButton>();
		GameObject[] packs = new GameObject[6];
		for (int i = 0; i < packs.Length; i++) packs[i] = global::Build.Plane("CreditPack" + (i + 1), screen);
		for (int i = 0; i < packs.Length; i++)
		{
			CreditSelected pack = packs[i].Add<CreditSelected>();
			pack.creditID = i;
			pack.buyButton = packBuy;
			pack.textPlane = textPlane;
			pack.others = packs;
		}
		CreditsPlane creditsPlane = Panel("CreditsPanel", screen);
		CreditsPlane skinsPlane = Panel("SkinsPanel", screen);
		GameObject[] skinBuy = new GameObject[4];
		for (int i = 0; i < 4; i++) skinBuy[i] = global::Build.Plane("SkinBuy" + (i + 1), screen);

		string[] tabNames = { "Claws", "Swords", "Staves", "Twins", "Armor", "Skins", "Credits" };
		EquipmentButtons[] tabs = new EquipmentButtons[tabNames.Length];
		for (int i = 0; i < tabs.Length; i++)
		{
			GameObject tab = global::Build.Plane(tabNames[i], screen);
			tab.Add<AudioSource>();
			tabs[i] = tab.Add<EquipmentButtons>();
		}
		foreach (EquipmentButtons tab in tabs)
		{
			tab.claw = tabs[0]; tab.sword = tabs[1]; tab.staff = tabs[2]; tab.twin = tabs[3];
			tab.armor = tabs[4]; tab.skins = tabs[5]; tab.credits = tabs[6];
			tab.eqSelect = pictures;
			tab.eq2Select = items[0];
			tab.SC = sc;
			tab.buyButton = buy;
			tab.equipButton = equip;
			tab.cameraController = cc;
			tab.creditsPlane = creditsPlane.gameObject;
			tab.creditsBuyButton = packBuy;
			tab.armorRepair = armorRepair;
			tab.weaponStatsBkgPlane = stats;
			tab.pictureDescription = description.gameObject;
			tab.textDescription = textPlane;
			tab.skinsPlane = skinsPlane.gameObject;
			tab.skinBuyPlane = skinBuy;
			tab.unlockTexture = new GameObject[0];
			tab.priceDisplayPlanes = prices;
		}
		if (holder == "Shop") cc.creditsTab = tabs[6];

		buyButton.SC = sc;
		buyButton.equipmentSelection = pictures.gameObject;
		buyButton.actualEquip = equip;
		buyButton.cameraController = cc;
		buyButton.armorRpair = armorRepair.gameObject;
		buyButton.skinBuyPlane = skinBuy;
		buyButton.priceDisplayPlanes = prices;
		equipButton.ArmorButton = tabs[4];
		equipButton.FurButton = tabs[5];
		equipButton.cameraController = cc;
		equipButton.homeButton = shop.transform.GetChild(0).gameObject;

		// Armor repair: the four strength slots, the cost, the background and the repair button.
		for (int i = 0; i < 4; i++) global::Build.Plane("ArmorSlot" + (i + 1), armorRepair.gameObject).Add<RepairArmorHUD>().ID = i;
		// The cost's tiles stand in front of the camera while the panel shows, and behind it while it is hidden.
		global::Build.Obj("RepairCost", armorRepair.gameObject).Add<RepairCost>().transform.localPosition = new Vector3(0, 0, 5);
		global::Build.Plane("ArmorRepairBackground", armorRepair.gameObject).Add<ArmorRepairBackgroundPlane>();
		global::Build.Plane("RepairArmorButton", armorRepair.gameObject).Add<RepairArmorButton>();

		// The panels that the game shows and hides by moving them (CreditsPlane) show at the camera and start at
		// their hidden place, behind it, out of its view.
		foreach (CreditsPlane panel in screen.GetComponentsInChildren<CreditsPlane>()) panel.transform.localPosition = new Vector3(0, 0, -10);
	}

	/// <summary>
	/// The shop tutorial, TutorialKittyCamera: a copy of the shop whose hints lead through one purchase, a tap a
	/// step: the Claws tab, the second claws (the first is free), buy, equip. Each step hides its hint and shows
	/// the next; the other tabs and tiles are named "Fake" and ignore taps, and the home button is held until the
	/// last step.
	/// </summary>
	public static void Tutorial(GameObject screen, CameraControl cc)
	{
		Build(screen, cc, "TutorialShop");
		Transform t = screen.transform;
		foreach (string fake in new[] { "Swords", "Staves", "Twins", "Armor", "Skins", "Credits", "Weapons1", "Weapons3", "Weapons4", "Fur0", "Fur1", "Fur2", "Fur3", "Fur4" })
			t.Find(fake).name = "Fake";
		GameObject[] hints = new GameObject[5];
		for (int i = 0; i < hints.Length; i++)
		{
			hints[i] = global::Build.Quad("ShopHint" + (i + 1), screen);
			hints[i].renderer.enabled = i == 0;
		}
		EquipButton equip = t.Find("EquipButton").GetComponent<EquipButton>();
		Component[] steps = { t.Find("Claws").GetComponent<EquipmentButtons>(), t.Find("Weapons2").GetComponent<EQSelection>(), t.Find("BuyButton").GetComponent<KittyEquip>(), equip };
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].GetType().GetField("toTurnOff").SetValue(steps[i], hints[i]);
			steps[i].GetType().GetField("toTurnOn").SetValue(steps[i], hints[i + 1]);
		}
		equip.homeButton.GetComponent<Buttons>().isWorking = false;
	}

	static CreditsPlane Panel(string name, GameObject screen)
	{
		return global::Build.Plane(name, screen).Add<CreditsPlane>();
	}
}
