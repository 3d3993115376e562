using UnityEngine;
using System.Xml;

/// <summary>
/// The game's state for the whole session, on one object named and tagged "Settings": the level being
/// played, sound and music, the run speed and the equipment. The equipment has two sets of flags: the
/// current flags are what the shop previews, the locked flags (suffix L) are what is worn. DatabaseUsage
/// sets the flags in its Awake, so every default is a field initialiser and Awake resets nothing.
/// </summary>
public class Settings : MonoBehaviour {

	// Level and navigation state.
	[System.NonSerialized]
	public string currentWorld = null;
	public string currentMap = "";
	public int currentLevel = 0;
	public int currentEnv = 0;
	public string currentCamera = "Home";
	public bool randomized = false;
	public int modulesToComplete = 0;
	public int enemiesKilled = 0;
	public int totalKilled = 0;
	// Indexed by currentLevel plus a world offset up to 22, so index 27 is the last one written.
	public int[] scores = new int[28];
	public int[] lives = new int[28];
	public int[] experience = new int[28];

	// Sound.
	public bool soundsPlay = true;
	public bool musicPlay = true;

	// Speed: the normal speed is the Speed of the character XML, in path fractions per second.
	public TextAsset characterXML;
	public float fastFactor = 1.5f;
	private bool fast = false;

	// Current (previewed) equipment.
	public bool claw1, claw2, claw3, claw4;
	public bool swords1, swords2, swords3, swords4;
	public bool staves1, staves2, staves3, staves4;
	public bool twins1, twins2, twins3, twins4;
	public bool darkArmor, dragonArmor, samuraiArmor, shadowArmor;
	public bool skin1, skin2, skin3, skin4;

	// Locked (worn) equipment.
	public bool skin1L, skin2L, skin3L, skin4L;
	private bool[] weaponsL = new bool[16];
	private bool[] armorL = new bool[4];

	// Fur materials: index 0 is the default fur, 1 to 4 the skins.
	public Material[] furMaterials;

	private GameObject shownOn;

	void Awake () {
		// The object is kept across scene loads by DontDestroy; a second Settings, made by a later load of
		// the menu, leaves at once, so that every lookup finds the first.
		foreach(GameObject other in GameObject.FindGameObjectsWithTag("Settings")){
			if(other != gameObject && other.GetComponent<Settings>() != null){
				gameObject.SetActive(false);
				Destroy(gameObject);
				return;
			}
		}
	}

	void Update () {
		// A new player or menu kitty is dressed in what is worn.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player != null && player != shownOn)
			ShowEquipment(false);
	}

	//--------// Sound

	public void SetSoundVolume(){
		foreach(Object o in FindObjectsOfType(typeof(AudioSource))){
			AudioSource source = (AudioSource)o;
			if(source.gameObject.name == "MenuMusic")
				source.mute = !musicPlay;
			else
				source.mute = !soundsPlay;
		}
	}

	public void SetSoundToPlay(){
		soundsPlay = true;
		SetSoundVolume();
	}

	public void SetSoundToMute(){
		soundsPlay = false;
		SetSoundVolume();
	}

	public void SetMusicToPlay(){
		musicPlay = true;
		SetSoundVolume();
	}

	public void SetMusicToMute(){
		musicPlay = false;
		SetSoundVolume();
	}

	//--------// Speed

	public void SetSpeed(bool fast){
		this.fast = fast;
	}

	public float GetSpeed(){
		float normal = 0;
		if(characterXML != null){
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(characterXML.text);
			XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("Speed");
			if(node != null)
				normal = float.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);
		}
		return fast ? normal * fastFactor : normal;
	}

	//--------// Equipment

	private bool[] Weapons(){
		return new bool[]{claw1, claw2, claw3, claw4, staves1, staves2, staves3, staves4,
			twins1, twins2, twins3, twins4, swords1, swords2, swords3, swords4};
	}

	private void SetWeapons(bool[] w){
		claw1 = w[0]; claw2 = w[1]; claw3 = w[2]; claw4 = w[3];
		staves1 = w[4]; staves2 = w[5]; staves3 = w[6]; staves4 = w[7];
		twins1 = w[8]; twins2 = w[9]; twins3 = w[10]; twins4 = w[11];
		swords1 = w[12]; swords2 = w[13]; swords3 = w[14]; swords4 = w[15];
	}

	// Armor in DatabaseUsage's order: dark 0, dragon 1, samurai 2, shadow 3.
	private bool[] Armor(){
		return new bool[]{darkArmor, dragonArmor, samuraiArmor, shadowArmor};
	}

	private void SetArmor(bool[] a){
		darkArmor = a[0]; dragonArmor = a[1]; samuraiArmor = a[2]; shadowArmor = a[3];
	}

	private int ArmorID(){
		bool[] a = Armor();
		for(int i = 0; i < a.Length; i++)
			if(a[i]) return i;
		return -1;
	}

	private DatabaseUsage Database(){
		GameObject access = GameObject.Find("DatabaseAccess");
		return access == null ? null : access.GetComponent<DatabaseUsage>();
	}

	public void clearWeapons(){
		SetWeapons(new bool[16]);
	}

	// Armor only: the skin is restored before DatabaseUsage clears the rest.
	public void clearEquip(){
		SetArmor(new bool[4]);
	}

	/// <summary>
	/// What is previewed becomes what is worn, and is saved in the codes DatabaseUsage reads at start:
	/// "Last Weapon" claws 4-7, staves 8-11, twins 12-15, swords 16-19; "Last Armor" samurai 0, dark 1,
	/// dragon 2, shadow 3; "Last Skin" 1-4, 0 for the default fur. A weapon or armor key is written only
	/// while one is set, since DatabaseUsage locks between its restore steps.
	/// </summary>
	public void LockWeapon(){
		bool[] w = Weapons();
		weaponsL = (bool[])w.Clone();
		armorL = Armor();
		skin1L = skin1; skin2L = skin2; skin3L = skin3; skin4L = skin4;

		for(int i = 0; i < w.Length; i++)
			if(w[i]) PlayerPrefs.SetInt("Last Weapon", i + 4);
		int armorID = ArmorID();
		if(armorID != -1){
			int[] lastArmorCode = {1, 2, 0, 3};
			PlayerPrefs.SetInt("Last Armor", lastArmorCode[armorID]);
		}
		PlayerPrefs.SetInt("Last Skin", skin1 ? 1 : skin2 ? 2 : skin3 ? 3 : skin4 ? 4 : 0);
	}

	public void ReturnToLock(){
		SetWeapons((bool[])weaponsL.Clone());
		SetArmor((bool[])armorL.Clone());
		skin1 = skin1L; skin2 = skin2L; skin3 = skin3L; skin4 = skin4L;
		ShowEquipment(false);
	}

	public bool IsEquiped(string itemType, int item){
		if(item < 1 || item > 4)
			return false;
		switch(itemType){
			case "Claws": return weaponsL[item - 1];
			case "Staves": return weaponsL[item + 3];
			case "Twins": return weaponsL[item + 7];
			case "Swords": return weaponsL[item + 11];
			case "Armor": return armorL[item - 1];
			case "Skins": return new bool[]{skin1L, skin2L, skin3L, skin4L}[item - 1];
		}
		return false;
	}

	/// <summary>
	/// Puts the current flags on the object tagged "Player": the weapon of that tier, the arm pieces
	/// when armor is set and the fur.
	/// </summary>
	public void ShowEquipment(bool show){
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		shownOn = player;
		if(player == null)
			return;
		CharacterClass kitty = player.GetComponent<CharacterClass>();
		if(kitty == null)
			return;

		bool[] w = Weapons();
		GameObject[][] kinds = {kitty.clawWeapons, kitty.staffWeapons, kitty.twinWeapons, kitty.swordWeapons};
		GameObject weapon = null;
		for(int kind = 0; kind < kinds.Length; kind++){
			if(kinds[kind] == null) continue;
			for(int tier = 0; tier < kinds[kind].Length; tier++){
				bool worn = tier < 4 && w[kind * 4 + tier];
				if(kinds[kind][tier] == null) continue;
				kinds[kind][tier].renderer.enabled = worn;
				if(worn) weapon = kinds[kind][tier];
			}
		}
		if(weapon != kitty.currentWeapon){
			kitty.currentWeapon = weapon;
			kitty.currentWeapon2 = null;
			kitty.weaponParticles = new Component[0];
			kitty.attack1 = string.Empty;
		}

		if(kitty.armPieces != null)
			foreach(GameObject piece in kitty.armPieces)
				if(piece != null) piece.renderer.enabled = ArmorID() != -1;

		int skin = skin1 ? 1 : skin2 ? 2 : skin3 ? 3 : skin4 ? 4 : 0;
		if(kitty.mesh != null && furMaterials != null && skin < furMaterials.Length)
			kitty.mesh.renderer.material = furMaterials[skin];
	}

	public void RemoveEquip(){
		clearEquip();
		armorL = new bool[4];
		PlayerPrefs.SetInt("Last Armor", -1);
		ShowEquipment(false);
	}

	public void RemoveSkin(){
		skin1 = skin2 = skin3 = skin4 = false;
		skin1L = skin2L = skin3L = skin4L = false;
		PlayerPrefs.SetInt("Last Skin", 0);
		ShowEquipment(false);
	}

	// Damage is the tier of the weapon worn, 1 with none.
	public int GetWeaponDamage(){
		bool[] w = Weapons();
		for(int i = 0; i < w.Length; i++)
			if(w[i]) return i % 4 + 1;
		return 1;
	}

	//--------// Armor, handed on to DatabaseUsage

	public int GetArmor(){
		DatabaseUsage database = Database();
		int id = ArmorID();
		if(database == null || id == -1 || !database.IOwn("Armor", id))
			return 0;
		return database.GetArmorStrength(id);
	}

	public void LoseArmor(){
		DatabaseUsage database = Database();
		int id = ArmorID();
		if(database != null && id != -1 && database.GetArmorStrength(id) > 0)
			database.ArmorHit(id);
	}

	public void RepairArmor(){
		DatabaseUsage database = Database();
		int id = ArmorID();
		if(database != null && id != -1 && database.IOwn("Armor", id))
			database.RepairArmor(id);
	}

	public int GetRepairCost(){
		DatabaseUsage database = Database();
		int id = ArmorID();
		if(database == null || id == -1)
			return 0;
		return database.GetArmorRepairCost(id);
	}
}
