/*
 * Highlights one chosen slot in a group of EQSelection objects by giving it the lit material and
 * the others unlit, and stores the slot's index in currentItem. Select takes a string key: the
 * Weapons keys act on item1 to item4, and the Fur keys act on fur0 to fur4 while also clearing the
 * selected flag on item1 to item4. Reset puts item1 to item4 back to unlit and unselected.
 * Materials are set through each component's renderer shortcut.
 */
using UnityEngine;

public class SelectionControl : MonoBehaviour {
	/// <summary>
	/// Material given to the renderer of the chosen slot, while unlit goes to the other slots in
	/// the same group.
	/// </summary>
	public Material lit;
	public Material unlit;
	public string currentItemType;
	/// <summary>
	/// Index of the slot last picked by Select: weapon keys give 1 to 4 and fur keys give 0 to 4,
	/// so the number alone does not show which group it came from.
	/// </summary>
	public int currentItem;
	
	public EQSelection item1;
	public EQSelection item2;
	public EQSelection item3;
	public EQSelection item4;
	public EQSelection item5;
	public EQSelection item6;
	public EQSelection item7;
	public EQSelection item8;
	
	public EQSelection fur0;
	public EQSelection fur1;
	public EQSelection fur2;
	public EQSelection fur3;
	public EQSelection fur4;
	
	
	/// <summary>
	/// Only item1 to item4 are cleared and dimmed here; the fur slots and item5 to item8 keep
	/// whatever state they had.
	/// </summary>
	public void Reset() {
		item1.selected = false;
		item2.selected = false;
		item3.selected = false;
		item4.selected = false;
		item1.renderer.material = unlit;
		item2.renderer.material = unlit;
		item3.renderer.material = unlit;
		item4.renderer.material = unlit;
	}
	
	/// <summary>
	/// A name matching no case leaves everything unchanged. For example, Select("Weapons2") sets
	/// currentItem to 2, lights item2, dims items 1, 3 and 4 and clears their selected flags, while
	/// item2.selected keeps its value.
	/// </summary>
	public void Select(string name) {
		switch (name) {
			case "Weapons1":
				currentItem = 1;
				item1.renderer.material = lit;
				item2.renderer.material = unlit;
				item3.renderer.material = unlit;
				item4.renderer.material = unlit;
				item2.selected = false;
				item3.selected = false;
				item4.selected = false;
				break;	
			// Gives the same result as "Weapons1".
			case "Weapons1F":
				currentItem = 1;
				item1.renderer.material = lit;
				item2.renderer.material = unlit;
				item3.renderer.material = unlit;
				item4.renderer.material = unlit;
				item2.selected = false;
				item3.selected = false;
				item4.selected = false;
				break;	
			case "Weapons2": 
				currentItem = 2;
				item1.renderer.material = unlit;
				item2.renderer.material = lit;
				item3.renderer.material = unlit;
				item4.renderer.material = unlit;
				item1.selected = false;
				item3.selected = false;
				item4.selected = false;
				break;	
			case "Weapons3": 
				currentItem = 3;
				item1.renderer.material = unlit;
				item2.renderer.material = unlit;
				item3.renderer.material = lit;
				item4.renderer.material = unlit;	
				item2.selected = false;
				item1.selected = false;
				item4.selected = false;
				break;	
			case "Weapons4": 
				currentItem = 4;
				item1.renderer.material = unlit;
				item2.renderer.material = unlit;
				item3.renderer.material = unlit;
				item4.renderer.material = lit;	
				item1.selected = false;
				item3.selected = false;
				item2.selected = false;
				break;
			// Each fur case lights one fur slot and dims the other four, and clears selected on
			// item1 to item4 rather than on the fur slots.
			case "Fur0": 
				currentItem = 0;
				fur0.renderer.material = lit;
				fur1.renderer.material = unlit;
				fur2.renderer.material = unlit;
				fur3.renderer.material = unlit;
				fur4.renderer.material = unlit;	
				item1.selected = false;
				item3.selected = false;
				item2.selected = false;
				item4.selected = false;
				break;
			case "Fur1": 
				currentItem = 1;
				fur0.renderer.material = unlit;
				fur1.renderer.material = lit;
				fur2.renderer.material = unlit;
				fur3.renderer.material = unlit;
				fur4.renderer.material = unlit;	
				item1.selected = false;
				item3.selected = false;
				item2.selected = false;
				item4.selected = false;
				break;
			case "Fur2": 
				currentItem = 2;
				fur0.renderer.material = unlit;
				fur1.renderer.material = unlit;
				fur2.renderer.material = lit;
				fur3.renderer.material = unlit;
				fur4.renderer.material = unlit;	
				item1.selected = false;
				item3.selected = false;
				item2.selected = false;
				item4.selected = false;
				break;
			case "Fur3": 
				currentItem = 3;
				fur0.renderer.material = unlit;
				fur1.renderer.material = unlit;
				fur2.renderer.material = unlit;
				fur3.renderer.material = lit;
				fur4.renderer.material = unlit;	
				item1.selected = false;
				item3.selected = false;
				item2.selected = false;
				item4.selected = false;
				break;
			case "Fur4": 
				currentItem = 4;
				fur0.renderer.material = unlit;
				fur1.renderer.material = unlit;
				fur2.renderer.material = unlit;
				fur3.renderer.material = unlit;
				fur4.renderer.material = lit;
				item1.selected = false;
				item3.selected = false;
				item2.selected = false;
				item4.selected = false;
				break;
		}
	}
	
}
