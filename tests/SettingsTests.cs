/*
 * Checks that shop choices turn into Settings state and saved keys: what is worn surviving a
 * restart, armor lost and repaired for credits, and the sound and music switches. Wear opens a
 * tab, picks an item, buys it only if its Buy button is shown, then equips it. OpenShop gets past
 * the shop tutorial on a first visit.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	static void Wear(string tab, string item)
	{
		Play.Tap(tab);
		Play.Tap(item);
		// A hidden Buy button means the item is already owned.
		if (Play.Find<KittyEquip>("BuyButton").renderer.enabled) Play.Tap("BuyButton");
		Play.Tap("EquipButton");
	}

	static void OpenShop()
	{
		Play.Tap("MyKitty");
		if (Game.Screen() == "TutorialKittyCamera") { Play.Tap("ShopTutorialHome"); Play.Tap("MyKitty"); }
	}

	[Fact]
	public void WhatIsWornSurvivesARestart()
	{
		Play.Start();
		OpenShop();
		Wear("Claws", "Weapons2");
		Wear("Armor", "Weapons1");
		Wear("Skins", "Fur3");
		Play.Tap("Home");
		Play.Restart();
		Settings s = Play.Settings;
		Assert.True(s.IsEquiped("Claws", 2));
		Assert.True(s.IsEquiped("Armor", 1));
		Assert.True(s.IsEquiped("Skins", 3));
		Assert.False(s.IsEquiped("Staves", 1));
		Assert.True(s.claw2 && s.darkArmor && s.skin3);
		Play.Tap("Options");
		Play.Tap("MainMenu");
		// Two frames pass before the kitty's material and weapon are read.
		Host.Frames(2);
		Assert.Equal("furMaterials3", Play.Kitty.mesh.renderer.material.name);
		Assert.Equal("Claw2", Play.Kitty.currentWeapon.name);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ArmorLostInPlayIsRepairedInTheShopForCredits()
	{
		Play.Start();
		OpenShop();
		Wear("Armor", "Weapons1");
		Settings s = Play.Settings;
		int full = s.GetArmor();
		Assert.Equal(1, full);
		s.LoseArmor();
		Assert.Equal(0, PlayerPrefs.GetInt("Armor Repair 0", -1));
		// One loss takes the worn armor to 0 repair.
		Assert.Equal(0, s.GetArmor());
		s.LoseArmor();
		// A second loss keeps it at 0 rather than going below.
		Assert.Equal(0, PlayerPrefs.GetInt("Armor Repair 0", -1));

		int credits = Play.Database.credits;
		// Repair costs 50 credits from 0 repair, and buys one point back.
		Assert.Equal(50, s.GetRepairCost());
		Play.Tap("Armor");
		Play.Tap("Weapons1");
		Play.Tap("RepairArmorButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Armor Repair 0", -1));
		Assert.Equal(credits - 50, Play.Database.credits);
		Assert.Equal(credits - 50, PlayerPrefs.GetInt("Credits", 0));
	}

	[Fact]
	public void MutingSoundMutesTheSourcesButNotTheMenuMusic()
	{
		Play.Start();
		Play.Tap("Options");
		Play.Tap("SoundButton");
		Assert.False(Play.Settings.soundsPlay);
		// Sound mutes sources such as the PlayMenu button; music has its own switch.
		Assert.True(Play.Find<AudioSource>("PlayMenu").mute);
		Assert.False(GameObject.Find("MenuMusic").audio.mute);
		Play.Tap("MusicButton");
		Assert.True(GameObject.Find("MenuMusic").audio.mute);
		Play.Tap("MusicButton");
		Play.Tap("SoundButton");
		Assert.False(Play.Find<AudioSource>("PlayMenu").mute);
		Assert.False(GameObject.Find("MenuMusic").audio.mute);
	}
}
