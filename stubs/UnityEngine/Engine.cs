// Stand-in for the Unity engine's player loop: it sends the scripts' messages by name (Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy, OnLevelWasLoaded, OnMouseDown/Up), runs invokes and
// coroutines, copies objects for Instantiate, destroys them and loads scenes through the builders a
// host registers. Host is the one entry for a host program: register scenes, run frames, feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's entry: scenes, frames and input.</summary>
	public static class Host
	{
		/// <summary>Seconds of game time per frame, before timeScale.</summary>
		public static float step = 1f / 30f;
		/// <summary>Told the name of each scene once it is loaded.</summary>
		public static Action<string> SceneLoaded;
		/// <summary>Errors the scripts raised, each told once; the engine logs them and goes on, as Unity does.</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>What Application.OpenURL was asked to open.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>Registers a scene: its build index is the order of registration. A null builder means not built yet.</summary>
		public static void Register(string scene, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(scene, build)); }
		/// <summary>Loads a scene at once (the first scene at start).</summary>
		public static void Load(string scene) { Engine.LoadNow(scene); }
		public static void Frame() { Engine.Frame(); }
		public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }
		/// <summary>Runs frames for that many seconds of unscaled time.</summary>
		public static void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Round(seconds / step))); }

		/// <summary>A click on an object: OnMouseDown in the next frame, OnMouseUp in the one after.</summary>
		public static void Click(GameObject target)
		{
			Engine.Input(0).mouseDown = target;
			Engine.Input(1).mouseUp = target;
		}
		/// <summary>A finger put down on that point of the screen in the next frame and lifted in the one after.</summary>
		public static void Touch(Vector2 position)
		{
			Engine.Input(0).touch = new Touch(position, TouchPhase.Began);
			Engine.Input(1).touch = new Touch(position, TouchPhase.Ended);
		}
		/// <summary>A key pressed in the next frame and released in the one after.</summary>
		public static void Key(KeyCode key)
		{
			Engine.Input(0).keysDown.Add(key);
			Engine.Input(1).keysUp.Add(key);
		}
		/// <summary>One finger moved across the screen over three frames, by (dx, dy) pixels.</summary>
		public static void Swipe(float dx, float dy)
		{
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
			Engine.Input(0).touch = new Touch(start, TouchPhase.Began);
			Engine.Input(1).touch = new Touch(start + new Vector2(dx, dy), TouchPhase.Moved);
			Engine.Input(2).touch = new Touch(start + new Vector2(dx, dy), TouchPhase.Ended);
		}
		/// <summary>The application quits: every object in the scene is destroyed, with OnDisable and OnDestroy.</summary>
		public static void Quit()
		{
			foreach (GameObject go in Engine.all.ToArray())
				if (go.inScene && ReferenceEquals(go.transform.parentT, null)) Engine.Destroy(go, 0);
			Engine.EndOfFrame();
		}
		/// <summary>Every object in the scene, active or not (prefabs aside).</summary>
		public static List<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.all) if (go.inScene) list.Add(go);
			return list;
		}
		/// <summary>Forgets every object, scene and timer: a fresh engine, for a new run in the same process.</summary>
		public static void Reset()
		{
			Engine.all.Clear(); Engine.scenes.Clear(); Engine.destroyQueue.Clear(); Engine.invokes.Clear();
			Engine.coroutines.Clear(); Engine.pendingAwake.Clear(); Engine.inputs.Clear();
			Engine.pendingLevel = null; Errors.Clear(); OpenedUrls.Clear();
			Time.Reset(); UnityEngine.Input.Clear(); Application.loadedLevelName = ""; Application.loadedLevel = -1;
			Physics.gravity = new Vector3(0, -9.81f, 0); PlayerPrefs.Reload();
		}
	}

	internal class FrameInput
	{
		public List<KeyCode> keysDown = new List<KeyCode>(), keysUp = new List<KeyCode>();
		public Touch? touch;
		public GameObject mouseDown, mouseUp;
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static readonly List<Component> pendingAwake = new List<Component>();
		internal static readonly List<FrameInput> inputs = new List<FrameInput>();
		internal static string pendingLevel;
		static bool loading;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class InvokeEntry { public MonoBehaviour mb; public string name; public float at, rate; }

		internal static FrameInput Input(int offset)
		{
			while (inputs.Count <= offset) inputs.Add(new FrameInput());
			return inputs[offset];
		}

		internal static List<GameObject> ActiveObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in all) if (go.inScene && go.activeInHierarchy) list.Add(go);
			return list;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}
		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.inScene && mb.gameObject.activeInHierarchy; }

		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		internal static void Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = Method(mb.GetType(), name, withArg ? 1 : 0);
			if (m == null && withArg) m = Method(mb.GetType(), name, 0);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { Report(mb, name, e.InnerException); }
		}
		static void Report(MonoBehaviour mb, string name, Exception e)
		{
			string msg = e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + "." + name + " on " + mb.gameObject.name + ")";
			if (Host.Errors.Contains(msg)) return;
			Host.Errors.Add(msg);
			Console.Error.WriteLine(msg + "\n" + e.StackTrace);
		}

		// Mouse messages go to enabled scripts only; collision and trigger messages to disabled ones too.
		internal static void Send(GameObject go, string name, object value, bool enabledOnly = false)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && Alive((MonoBehaviour)c) && (!enabledOnly || ((MonoBehaviour)c).enabled)) Call((MonoBehaviour)c, name, value, value != null);
		}

		internal static void Wake(Component c)
		{
			if (c.destroyed || !c.gameObject.inScene || !c.gameObject.activeInHierarchy) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) { if (!c.engineAwoken) { c.engineAwoken = true; c.EngineAwake(); } return; }
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && Alive(mb)) Call(mb, "OnEnable");
		}

		internal static void Added(Component c)
		{
			if (!c.gameObject.inScene || !c.gameObject.activeInHierarchy) return;
			if (loading) pendingAwake.Add(c); else Wake(c);
		}

		static void Tree(Transform t, List<GameObject> list, bool activeOnly)
		{
			if (activeOnly && !t.gameObject.activeSelf) return;
			list.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Tree(c, list, activeOnly);
		}

		internal static void ActiveChanged(GameObject go, bool now)
		{
			List<GameObject> tree = new List<GameObject>();
			Tree(go.transform, tree, true);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (now)
					{
						if (loading) { pendingAwake.Add(c); continue; }
						if (mb == null || !mb.awoken) Wake(c);
						else if (mb.enabled) Call(mb, "OnEnable");
					}
					else if (mb != null && mb.awoken && mb.enabled) Call(mb, "OnDisable");
				}
		}

		internal static void EnabledChanged(MonoBehaviour mb, bool value)
		{
			if (!mb.awoken) { if (value && !loading) Wake(mb); return; }
			// Sent even when the game object is inactive or out of the scene; Unity sends neither
			// message to a script whose object is inactive.
			Call(mb, value ? "OnEnable" : "OnDisable");
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			invokes.Add(new InvokeEntry { mb = mb, name = name, at = Time.time + time, rate = rate });
		}

		internal static void StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			try { if (routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(mb, routine)); }
			catch (Exception e) { Report(mb, "coroutine", e); }
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, t <= 0 ? float.MinValue : Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null)
			{
				List<GameObject> tree = new List<GameObject>();
				Tree(go.transform, tree, false);
				bool scene = go.inScene;
				if (scene)
				{
					foreach (GameObject g in tree)
						if (g.activeInHierarchy)
							foreach (Component c in g.components.ToArray())
								if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && ((MonoBehaviour)c).enabled) Call((MonoBehaviour)c, "OnDisable");
					foreach (GameObject g in tree)
						foreach (Component c in g.components.ToArray())
							if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				}
				Transform p = go.transform.parentT;
				if (!ReferenceEquals(p, null)) p.children.Remove(go.transform);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					all.Remove(g);
				}
			}
			else if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.awoken && Alive(mb))
				{
					if (mb.enabled) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
			}
			else obj.destroyed = true;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneTree(src, null, map, pairs);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			copy.transform.localScale = src.transform.localScale;
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				if (p.Value is MonoBehaviour) CopyFields(p.Key, p.Value, map);
				else p.Value.AfterClone(map);
			}
			List<GameObject> tree = new List<GameObject>();
			Tree(copy.transform, tree, true);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (loading) pendingAwake.Add(c); else Wake(c);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.name);
			g.activeSelf = src.activeSelf; g.tag = src.tag; g.layer = src.layer;
			map[src] = g; map[src.transform] = g.transform;
			Transform t = g.transform;
			if (!ReferenceEquals(parent, null)) { t.parentT = parent; parent.children.Add(t); }
			t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
			for (int i = 1; i < src.components.Count; i++)
			{
				Component sc = src.components[i];
				Component dc = sc is MonoBehaviour ? (Component)Activator.CreateInstance(sc.GetType(), true) : sc.CloneRaw();
				dc.gameObject = g;
				if (sc is Behaviour) ((Behaviour)dc).SetEnabledSilently(((Behaviour)sc).enabled);
				g.components.Add(dc);
				map[sc] = dc;
				pairs.Add(new KeyValuePair<Component, Component>(sc, dc));
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map, pairs);
			return g;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f)) f.SetValue(dst, Remap(f.GetValue(src), map));
			SerializedDefaults((MonoBehaviour)dst);
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsStatic || ((int)f.Attributes & 0x80) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return f.IsPublic || f.GetCustomAttributes(typeof(SerializeField), true).Length > 0;
		}

		// As the engine's serializer does for an object of a scene or a prefab: a serialized string,
		// array or list is never null.
		static void SerializedDefaults(MonoBehaviour mb)
		{
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only strings, arrays and lists get defaults here; a null field of a
					// serializable class stays null, where Unity's serializer creates an instance.
					if (!IsSerialized(f) || f.GetValue(mb) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(mb, "");
					else if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(ft));
				}
		}

		internal static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object found;
			if ((object)o != null) return map.TryGetValue(o, out found) ? found : o;
			Array a = v as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(Remap(e, map));
				return copy;
			}
			// Any other reference, such as a serializable class instance or a dictionary, ends up
			// shared by the original and the copy; Unity deep-copies serializable classes and
			// leaves unserialized types to their initialisers.
			return v;
		}

		internal static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
		}

		internal static void LoadNow(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0 || scenes[index].Value == null)
			{
				// Unity logs an error for a scene missing from the build; here a line is printed
				// and the current scene stays.
				Console.WriteLine("Scene \"" + name + "\" is not built yet.");
				return;
			}
			foreach (GameObject go in all.ToArray())
				if (!go.destroyed && ReferenceEquals(go.transform.parentT, null) && !go.keep)
				{
					if (go.inScene) DestroyNow(go);
					else
					{
						List<GameObject> tree = new List<GameObject>();
						Tree(go.transform, tree, false);
						foreach (GameObject g in tree) all.Remove(g);
					}
				}
			invokes.RemoveAll(i => i.mb.destroyed);
			coroutines.RemoveAll(c => c.Key.destroyed);
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			Time.levelLoaded = Time.time;
			loading = true;
			try { scenes[index].Value(); }
			finally { loading = false; }
			List<Component> wake = new List<Component>(pendingAwake);
			pendingAwake.Clear();
			foreach (Component c in wake) if (c is MonoBehaviour) SerializedDefaults((MonoBehaviour)c);
			foreach (Component c in wake) Wake(c);
			foreach (MonoBehaviour mb in Live()) if (Alive(mb)) Call(mb, "OnLevelWasLoaded", index, true);
			if (Host.SceneLoaded != null) Host.SceneLoaded(name);
		}

		internal static void Frame()
		{
			Time.Advance(Host.step);
			FrameInput input = inputs.Count > 0 ? inputs[0] : new FrameInput();
			if (inputs.Count > 0) inputs.RemoveAt(0);
			UnityEngine.Input.Begin(input);
			// The object gets the message directly, with no collider or raycast needed, unlike
			// Unity.
			if (input.mouseDown != null && input.mouseDown.activeInHierarchy) Send(input.mouseDown, "OnMouseDown", null, true);
			if (input.mouseUp != null && input.mouseUp.activeInHierarchy) Send(input.mouseUp, "OnMouseUp", null, true);

			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.enabled && Alive(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.enabled && Alive(mb)) Call(mb, "Update");

			// Physics steps once per frame, after Update; Unity runs its fixed steps, zero or more
			// a frame, before Update.
			Physics.Step(ActiveObjects());

			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (Time.time < i.at) continue;
				if (i.mb.destroyed) { invokes.Remove(i); continue; }
				if (i.rate < 0) invokes.Remove(i); else i.at += Math.Max(i.rate, 1e-4f);
				if (Alive(i.mb)) Call(i.mb, i.name);
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToArray())
			{
				if (!Alive(c.Key)) { coroutines.Remove(c); continue; }
				// Each coroutine resumes once every frame whatever it yielded, so a WaitForSeconds
				// or a nested coroutine is not waited for, unlike Unity.
				try { if (!c.Value.MoveNext()) coroutines.Remove(c); }
				catch (Exception e) { coroutines.Remove(c); Report(c.Key, "coroutine", e); }
			}
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.enabled && Alive(mb)) Call(mb, "LateUpdate");

			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components) c.Advance(Time.deltaTime);

			EndOfFrame();

			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				LoadNow(name);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
