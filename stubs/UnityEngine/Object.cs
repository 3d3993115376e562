// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform. Objects, components, tags and the transform hierarchy are plain data; the messages
// (Awake, Start, Update, ...) are sent by Engine.cs, by name, as the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object exists) { return exists != null; }
		/// <summary>
		/// Unity's Equals compares like ==, so a destroyed object Equals null; this stub compares
		/// references only, so a destroyed object equals only itself and never null.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (!ReferenceEquals(go, null)) go.transform.root.gameObject.keep = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.all)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && go.inScene && go.activeInHierarchy) return c;
			return null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in Engine.ActiveObjects())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}
		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keep;
		/// <summary>Host entry: a prefab is an asset, outside the scene: it is not found and gets no messages.</summary>
		public bool isPrefab;
		string objTag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Engine.all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		/// <summary>
		/// Unity throws when the tag is not defined in the project's tag list; this stub accepts
		/// any string, null included.
		/// </summary>
		public string tag { get { return objTag; } set { objTag = value; } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.isPrefab; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.activeSelf) return false;
				return true;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = inScene && activeInHierarchy;
			activeSelf = value;
			bool now = inScene && activeInHierarchy;
			if (was != now) Engine.ActiveChanged(this, now);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)c);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T))) list.Add((T)c);
			return list.ToArray();
		}
		public Component[] GetComponentsInChildren(Type t)
		{
			List<Component> list = new List<Component>();
			Collect(transform, t, list);
			return list.ToArray();
		}
		static void Collect(Transform tr, Type t, List<Component> list)
		{
			if (!tr.gameObject.activeSelf) return;
			foreach (Component c in tr.gameObject.components) if (t.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
			foreach (Transform child in tr.children) Collect(child, t, list);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		/// <summary>Sends a message to every script on this object, as the engine does.</summary>
		public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value); }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject go in Engine.ActiveObjects())
				{
					if (go.name != parts[0] || go.transform.parent != null) continue;
					Transform t = go.transform;
					for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in Engine.all) if (go.name == name && go.inScene && go.activeInHierarchy) return go;
			return null;
		}
		/// <summary>
		/// Unity throws for a tag that is not defined; here such a tag only gives null, and
		/// FindGameObjectsWithTag gives an empty array.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.all) if (go.tag == tag && go.inScene && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.all) if (go.tag == tag && go.inScene && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		public Component[] GetComponentsInChildren(Type t) { return owner.GetComponentsInChildren(t); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Camera camera { get { return owner.camera; } }
		public Collider collider { get { return owner.collider; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public GUIText guiText { get { return owner.guiText; } }

		internal bool engineAwoken;
		internal Component CloneRaw() { Component c = (Component)MemberwiseClone(); c.engineAwoken = false; return c; }
		/// <summary>Moves the engine's own components on by one frame (animations, sounds, particles).</summary>
		internal virtual void Advance(float dt) { }
		/// <summary>Called when the object comes alive in the scene (the engine's own components).</summary>
		internal virtual void EngineAwake() { }
		/// <summary>Fixes up a memberwise copy made by Instantiate.</summary>
		internal virtual void AfterClone(Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal void SetEnabledSilently(bool value) { isEnabled = value; }
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour && gameObject.inScene && gameObject.activeInHierarchy)
					Engine.EnabledChanged((MonoBehaviour)this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				// Both Unity and this setter keep world position and rotation. Unity also changes
				// localScale to keep the world scale and refuses a parent that is this transform
				// or one of its children. This stub leaves localScale as it was, so lossyScale
				// changes with the new parent, and it makes no such check.
				Vector3 p = position; Quaternion r = rotation;
				if (!ReferenceEquals(parentT, null)) parentT.children.Remove(this);
				parentT = ReferenceEquals(value, null) ? null : value;
				if (!ReferenceEquals(parentT, null)) parentT.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { Transform t = this; while (!ReferenceEquals(t.parentT, null)) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Vector3 lossyScale
		{
			get { Vector3 s = localScl; for (Transform t = parentT; t != null; t = t.parentT) s = Vector3.Scale(s, t.localScl); return s; }
		}
		public Vector3 position
		{
			get { return ReferenceEquals(parentT, null) ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = ReferenceEquals(parentT, null) ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return ReferenceEquals(parentT, null) ? localRot : parentT.rotation * localRot; }
			set { localRot = ReferenceEquals(parentT, null) ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPos + localRot * Vector3.Scale(localScl, p);
			return ReferenceEquals(parentT, null) ? local : parentT.TransformPoint(local);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 inParent = ReferenceEquals(parentT, null) ? w : parentT.InverseTransformPoint(w);
			Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? translation : TransformDirection(translation));
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void RotateAroundLocal(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
