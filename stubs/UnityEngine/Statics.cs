// Stand-in for the Unity engine's static services: Application, Time, Input, Screen, PlayerPrefs,
// Debug, Gizmos and GUI. Time moves by a fixed step per frame; input is what the host feeds;
// PlayerPrefs are kept in a file so that progress survives a restart; the log goes to standard output.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public sealed class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		/// <summary>The game runs as on its device.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		public static bool isLoadingLevel { get { return Engine.pendingLevel != null; } }
		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			Console.WriteLine("[open URL] " + url);
		}
	}

	public sealed class Time
	{
		static float scaled, real, delta, scale = 1f;
		internal static float levelLoaded;
		public static float time { get { return scaled; } }
		public static float deltaTime { get { return delta; } }
		public static float realtimeSinceStartup { get { return real; } }
		public static float timeSinceLevelLoad { get { return scaled - levelLoaded; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
		internal static void Advance(float step)
		{
			real += step;
			delta = step * scale;
			scaled += delta;
		}
		internal static void Reset() { scaled = real = delta = levelLoaded = 0; scale = 1f; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		Vector2 pos;
		TouchPhase ph;
		public Touch(Vector2 position, TouchPhase phase) { pos = position; ph = phase; }
		public Vector2 position { get { return pos; } }
		public TouchPhase phase { get { return ph; } }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
		Mouse0 = 323, JoystickButton7 = 337
	}

	public sealed class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static Touch? touch;
		static bool mouseUp;
		public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		internal static void Begin(FrameInput input)
		{
			down.Clear(); up.Clear();
			foreach (KeyCode k in input.keysDown) { down.Add(k); held.Add(k); }
			foreach (KeyCode k in input.keysUp) { up.Add(k); held.Remove(k); }
			touch = input.touch;
			mouseUp = input.mouseUp != null;
		}
		internal static void Clear() { down.Clear(); held.Clear(); up.Clear(); touch = null; mouseUp = false; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only button 0 can report a release in this stub; Unity reports the other mouse buttons
		/// too.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		/// <summary>
		/// At most one touch is ever reported in this stub, unlike Unity, which counts every finger
		/// on the screen.
		/// </summary>
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index != 0 || !touch.HasValue) throw new ArgumentException("Index out of bounds.");
			return touch.Value;
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// Width and height are fixed at 800 by 480 in this stub, whatever the display, unlike
		/// Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public sealed class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		/// <summary>The file the preferences live in: PLAYERPREFS_FILE, or PlayerPrefs.txt in the working folder.</summary>
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Values()
		{
			if (values != null && loadedFrom == path) return values;
			values = new Dictionary<string, string>();
			loadedFrom = path;
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}
		internal static void Reload() { values = null; }
		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines.ToArray());
		}
		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int i;
			return Values().TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		/// <summary>
		/// Every SetInt writes the whole file at once in this stub, unlike Unity, which keeps
		/// changes in memory until PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { Values()[key] = value.ToString(); Write(); }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// DrawRay draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	/// <summary>Editor gizmos: nothing is drawn.</summary>
	public sealed class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	/// <summary>Immediate-mode GUI: nothing is drawn and no button is ever pressed.</summary>
	public sealed class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
	}
}

// Named in a using directive only (BossPre.cs); a namespace needs a type to exist in an assembly.
namespace UnityEngine.SocialPlatforms { internal static class Marker { } }
