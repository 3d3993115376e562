using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What a scene builder uses to make objects as the editor would: named and tagged objects, screens
/// (a camera with its listener and button controller), buttons, prefabs, and blank placeholders for the
/// art that is missing. Fill plays the designer's part for what a builder leaves unset: art fields get
/// placeholders, a myCamera field gets the camera of the object's screen, a numberObject the digit prefab, and a field typed as one of the
/// game's scripts gets that script's one instance.
/// </summary>
public static class Build
{
	static readonly List<GameObject> made = new List<GameObject>();
	static readonly Dictionary<GameObject, Camera> screens = new Dictionary<GameObject, Camera>();
	static TextAsset character;
	static GameObject digit;

	/// <summary>The character XML that ships with the scripts.</summary>
	public static TextAsset Character
	{
		get
		{
			if (character == null)
				character = new TextAsset("Character", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Character.xml")));
			return character;
		}
	}

	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		made.Add(go);
		return go;
	}

	public static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Prefab(string name, string tag = null) { return Obj(name, null, tag).Prefab(); }
	public static GameObject Prefab(this GameObject go)
	{
		go.isPrefab = true;
		return go;
	}

	/// <summary>A visible plane: a renderer with a blank material.</summary>
	public static GameObject Quad(string name, GameObject parent, string tag = null)
	{
		GameObject go = Obj(name, parent, tag);
		go.AddComponent<MeshRenderer>().material = new Material(name);
		return go;
	}

	/// <summary>A visible, clickable plane: a renderer with a blank material and a box collider.</summary>
	public static GameObject Plane(string name, GameObject parent, string tag = null)
	{
		GameObject go = Quad(name, parent, tag);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>A menu button: a plane with a sound and the Buttons script, whose button is itself.</summary>
	public static Buttons Button(string name, GameObject parent)
	{
		GameObject go = Plane(name, parent);
		go.AddComponent<AudioSource>();
		Buttons b = go.AddComponent<Buttons>();
		b.button = go;
		return b;
	}

	/// <summary>A screen: a root holding a camera with its audio listener and button controller, both off until shown.</summary>
	public static Camera Screen(string root, string camera, GameObject parent, out AudioListener listener, out GameObject screen)
	{
		screen = Obj(root, parent);
		GameObject cam = Obj(camera, screen);
		Camera c = cam.AddComponent<Camera>();
		listener = cam.AddComponent<AudioListener>();
		c.enabled = false;
		listener.enabled = false;
		cam.AddComponent<ButtonController>();
		screens[screen] = c;
		return c;
	}

	public static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

	static Camera ScreenOf(GameObject go)
	{
		Camera c;
		for (Transform t = go.transform; t != null; t = t.parent)
			if (screens.TryGetValue(t.gameObject, out c)) return c;
		return null;
	}

	/// <summary>Fills what the builder left unset on every object made since the last Fill, then forgets them.</summary>
	public static void Fill()
	{
		Dictionary<Type, List<Component>> byType = new Dictionary<Type, List<Component>>();
		List<GameObject> all = Host.SceneObjects();
		foreach (GameObject go in made) if (!all.Contains(go)) all.Add(go);
		foreach (GameObject go in all)
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				List<Component> list;
				if (!byType.TryGetValue(mb.GetType(), out list)) byType[mb.GetType()] = list = new List<Component>();
				list.Add(mb);
			}
		foreach (GameObject go in made.ToArray())
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(mb) != null && !(f.GetValue(mb) is Array && ((Array)f.GetValue(mb)).Length == 0)) continue;
						object v = Placeholder(f, go, byType);
						if (v != null) f.SetValue(mb, v);
					}
		made.Clear();
		screens.Clear();
		digit = null;
	}

	static object Placeholder(FieldInfo f, GameObject go, Dictionary<Type, List<Component>> byType)
	{
		Type ft = f.FieldType;
		if (ft == typeof(Material)) return new Material(f.Name);
		if (ft == typeof(Texture)) return new Texture2D();
		if (ft == typeof(AudioClip)) return new AudioClip(f.Name);
		if (ft == typeof(TextAsset)) return Character;
		if (ft == typeof(Camera) && f.Name == "myCamera") return ScreenOf(go);
		if (ft == typeof(GameObject) && f.Name == "numberObject") return digit ?? (digit = Quad("Digit", null).Prefab());
		if (ft.IsArray && ft.GetElementType() == typeof(Material)) return Many(10, i => new Material(f.Name + i));
		if (ft.IsArray && ft.GetElementType() == typeof(Texture)) return Many<Texture>(10, i => new Texture2D());
		if (ft.IsArray && ft.GetElementType() == typeof(AudioClip)) return Many(3, i => new AudioClip(f.Name + i));
		List<Component> found;
		if (typeof(MonoBehaviour).IsAssignableFrom(ft) && byType.TryGetValue(ft, out found) && found.Count == 1) return found[0];
		return null;
	}

	static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] a = new T[count];
		for (int i = 0; i < count; i++) a[i] = make(i);
		return a;
	}
}
