using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: registers a builder for each scene the code loads (build index 0 is the boot
/// scene, 1 MenuScreen, then the game scenes), loads the first one, and turns typed commands into
/// the input a player gives.
/// </summary>
public static class Game
{
	static string lastScreen;

	public static void Start()
	{
		Host.Reset();
		Host.SceneLoaded = scene => Console.WriteLine("[scene] " + scene);
		Host.Register("OpeningScene", () => Build.Obj("PassThrough").Add<PassThrough>());
		Host.Register("MenuScreen", MenuScene.Build);
		foreach (string scene in new[] { "1_bamboo modules", "2_dojo modules", "3_midnight modules", "4_cave modules", "5_volcano modules", "1_bamboo tutorial", "Dojo Endless" })
		{
			string name = scene;
			Host.Register(scene, () => LevelScene.Build(name));
		}
		Host.Register("Boss1Scene", BossScene.Fox);
		Host.Register("Boss2Scene", BossScene.Toad);
		lastScreen = null;
		Host.Load("OpeningScene");
	}

	/// <summary>Runs one command; false when it is "quit".</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0].ToLowerInvariant())
		{
			case "": case "#": break;
			case "quit": Host.Quit(); return false;
			case "tap":
				GameObject target = Visible(arg, true);
				if (target == null) Console.WriteLine("Nothing named \"" + arg + "\" is on the screen.");
				else if (Clickable(target)) { Host.Click(target); Host.Frames(2); }
				else { Host.Touch((ScreenOf(target) ?? Camera.main).WorldToScreenPoint(target.transform.position)); Host.Frames(2); }
				break;
			case "swipe":
				switch (arg.ToLowerInvariant())
				{
					case "up": Host.Swipe(0, 60); break;
					case "down": Host.Swipe(0, -60); break;
					case "left": Host.Swipe(-60, 0); break;
					case "right": Host.Swipe(60, 0); break;
					default: Console.WriteLine("swipe up|down|left|right"); return true;
				}
				Host.Frames(4);
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(arg, true, out key)) { Console.WriteLine("No key named \"" + arg + "\"."); break; }
				Host.Key(key);
				Host.Frames(2);
				break;
			case "wait":
				float seconds;
				if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) { Console.WriteLine("wait SECONDS"); break; }
				Host.Wait(seconds);
				break;
			case "show": Console.Write(arg == "" ? Show() : Show(arg)); break;
			default: Console.WriteLine("Commands: tap NAME, swipe up|down|left|right, key KEYCODE, wait SECONDS, show [NAME], quit"); break;
		}
		string screen = Screen();
		if (screen != lastScreen) Console.WriteLine("[screen] " + screen);
		lastScreen = screen;
		return true;
	}

	// An object whose scripts take mouse clicks is clicked; one that only a touch reaches (a plane that
	// another script raycasts for) is touched where it shows on its screen.
	static bool Clickable(GameObject go)
	{
		const System.Reflection.BindingFlags declared = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
			| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			for (System.Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethod("OnMouseUp", declared) != null || t.GetMethod("OnMouseDown", declared) != null) return true;
		return false;
	}

	static CameraControl Cameras() { return (CameraControl)UnityEngine.Object.FindObjectOfType(typeof(CameraControl)); }

	/// <summary>The screen in view: the menu's current camera, and any overlay camera on over it.</summary>
	public static string Screen()
	{
		CameraControl cc = Cameras();
		Camera current = cc != null ? cc.GetCurrentCamera() : Camera.main;
		List<string> names = new List<string>();
		if (current != null && current.enabled) names.Add(current.name);
		foreach (Camera c in Overlays(current)) names.Add(c.name);
		return names.Count == 0 ? "(none)" : string.Join(" + ", names.ToArray());
	}

	static List<Camera> Overlays(Camera current)
	{
		List<Camera> list = new List<Camera>();
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
		{
			Camera c = (Camera)o;
			if (c.enabled && c != current && c.name != "Main Camera") list.Add(c);
		}
		return list;
	}

	// An overlay the game opens over a screen covers it; the level's HUD, control buttons and pause screen do not.
	static bool Covers(Camera overlay)
	{
		return overlay.name != "GUICamera" && overlay.name != "ControlCamera" && overlay.name != "PauseCamera";
	}

	/// <summary>The object of that name on the screen in view: an overlay's first, then the current screen's. For a
	/// touch, only what is drawn in its screen camera's view and not under an overlay that covers the screen.</summary>
	public static GameObject Visible(string name, bool touch = false)
	{
		CameraControl cc = Cameras();
		Camera current = cc != null ? cc.GetCurrentCamera() : Camera.main;
		bool covered = touch && Overlays(current).Exists(Covers);
		GameObject onCurrent = null, onOverlay = null, any = null;
		foreach (GameObject go in Host.SceneObjects())
		{
			if (go.name != name || !go.activeInHierarchy) continue;
			Camera screen = ScreenOf(go);
			if (screen == null) { if (any == null && !covered) any = go; continue; }
			if (!screen.enabled) continue;
			if (touch && (!InView(go, screen) || !Drawn(go) || (covered && (screen == current || !Covers(screen))))) continue;
			if (screen == current) { if (onCurrent == null) onCurrent = go; }
			else if (onOverlay == null) onOverlay = go;
		}
		return onOverlay ?? onCurrent ?? any;
	}

	// In front of its screen's camera and within its angle; a point at the camera itself is in view.
	static bool InView(GameObject go, Camera screen)
	{
		Vector3 p = Quaternion.Inverse(screen.transform.rotation) * (go.transform.position - screen.transform.position);
		float half = (float)Math.Tan(screen.fov * Mathf.Deg2Rad / 2) * p.z + 0.001f;
		return p.z >= 0 && Math.Abs(p.y) <= half && Math.Abs(p.x) <= half * UnityEngine.Screen.width / UnityEngine.Screen.height;
	}

	// Drawn: its renderer, if it has one, is on, or a picture of its own (a child's) is.
	static bool Drawn(GameObject go)
	{
		if (go.renderer == null || go.renderer.enabled) return true;
		foreach (Transform child in go.transform)
			if (child.renderer != null && child.renderer.enabled) return true;
		return false;
	}

	// The camera of the screen an object is on: the nearest ancestor that is a camera, or has one among its children.
	static Camera ScreenOf(GameObject go)
	{
		for (Transform t = go.transform.parent; t != null; t = t.parent)
		{
			if (t.GetComponent<Camera>() != null) return t.GetComponent<Camera>();
			foreach (Transform child in t)
			{
				Camera c = child.GetComponent<Camera>();
				if (c != null) return c;
			}
		}
		return null;
	}

	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("scene: " + Application.loadedLevelName);
		text.AppendLine("screen: " + Screen());
		GameObject access = GameObject.Find("DatabaseAccess");
		if (access != null)
		{
			DatabaseUsage db = access.GetComponent<DatabaseUsage>();
			text.AppendLine("credits: " + db.credits + "  experience: " + db.experience);
		}
		GameObject s = GameObject.Find("Settings");
		if (s != null) text.AppendLine("worn: " + Worn(s.GetComponent<Settings>()));
		CharacterClass player = (CharacterClass)UnityEngine.Object.FindObjectOfType(typeof(CharacterClass));
		GameObject score = GameObject.Find("ScoreDisplay");
		// Lives, score and progress only while the level or fight is on screen: the results screens make a fresh kitten.
		if (player == null || score == null || s == null || !Screen().StartsWith("Main Camera")) return text.ToString();
		text.Append("lives: " + player.Lives + "  score: " + score.GetComponent<ScoreDisplay>().GetScore() + "  kills: " + s.GetComponent<Settings>().enemiesKilled);
		GameObject fox = GameObject.Find("Boss"), toad = GameObject.Find("ToadAnimations3");
		if (fox != null) text.AppendLine("  fox lives: " + fox.GetComponent<FoxBoss>().lives);
		else if (toad != null) text.AppendLine("  toad lives: " + toad.GetComponent<ToadScript>().lives);
		else text.AppendLine("  progress: " + (int)(player.pathPosition * 100) + "% of this module, " + s.GetComponent<Settings>().modulesToComplete + " modules in the level");
		return text.ToString();
	}

	/// <summary>The object of that name on the screen in view, then each of its children: in view or not, its picture
	/// (renderer on or off, and its material) and, for a sound, whether it is muted.</summary>
	public static string Show(string name)
	{
		GameObject go = Visible(name);
		if (go == null) return "Nothing named \"" + name + "\" is on the screen.\n";
		StringBuilder text = new StringBuilder(Describe(go, ""));
		foreach (Transform child in go.transform) text.Append(Describe(child.gameObject, "  "));
		return text.ToString();
	}

	static string Describe(GameObject go, string indent)
	{
		Camera screen = ScreenOf(go);
		string line = indent + go.name + ": " + (screen == null ? "no screen" : InView(go, screen) ? "in view" : "out of view");
		if (go.renderer != null) line += ", picture " + (go.renderer.enabled ? "on" : "off") + " (" + (go.renderer.material == null ? "none" : go.renderer.material.name) + ")";
		if (go.audio != null) line += go.audio.mute ? ", muted" : ", sound on";
		return line + "\n";
	}

	static string Worn(Settings s)
	{
		List<string> items = new List<string>();
		string[] kinds = { "Claws", "Staves", "Twins", "Swords", "Armor", "Skins" };
		for (int k = 0; k < kinds.Length; k++)
			for (int i = 1; i <= 4; i++)
				if (s.IsEquiped(kinds[k], i)) items.Add(kinds[k] + " " + i);
		return items.Count == 0 ? "nothing" : string.Join(", ", items.ToArray());
	}
}
