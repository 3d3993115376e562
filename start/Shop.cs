using UnityEngine;

/// <summary>The shop screen, MyKitty: its tabs, items, buy, equip and repair buttons.</summary>
public static class Shop
{
	public static void Build(GameObject screen, CameraControl cc)
	{
		GameObject shop = global::Build.Obj("Shop", screen);
		global::Build.Button("Home", shop);
	}
}
