// Stand-in for the Unity engine's built-in components and assets: renderers, materials, textures,
// text assets, audio, cameras, animation, particles and GUI text. Nothing is drawn or heard: each keeps
// the state the scripts set and read (a clip is a blank placeholder of a fixed length).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public sealed class Texture2D : Texture { }

	public class TextAsset : Object
	{
		readonly string content;
		/// <summary>Host entry: the asset's text.</summary>
		public TextAsset(string name, string text) { this.name = name; content = text; }
		public string text { get { return content; } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material(string name) { this.name = name; }
		/// <summary>
		/// Copies only the name, colour and main texture, so offsets set with SetTextureOffset stay
		/// behind; Unity's copy constructor takes every property.
		/// </summary>
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field that hands out the shared material, where Unity's renderer.material makes
		/// a per-renderer copy on first use.
		/// </summary>
		public Material material;
		Material[] mats;
		public Material[] materials { get { return mats ?? new Material[] { material }; } set { mats = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public sealed class TrailRenderer : Renderer { }

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public sealed class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip(string name) { this.name = name; }
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1f, pitch = 1f, maxDistance = 500f;
		float playedFor;
		bool playing, paused;
		public bool isPlaying { get { return playing && !paused; } }
		public void Play()
		{
			if (clip == null) return;
			playing = true; paused = false; playedFor = 0;
		}
		public void Stop() { playing = false; paused = false; }
		public void Pause() { if (playing) paused = true; }
		internal override void EngineAwake() { if (playOnAwake && enabled) Play(); }
		internal override void Advance(float dt)
		{
			if (!isPlaying || !enabled) return;
			playedFor += dt * pitch;
			if (!loop && playedFor >= clip.length) playing = false;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fov = 60f;
		public Color backgroundColor;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.all)
					if (go.tag == "MainCamera" && go.inScene && go.activeInHierarchy) { Camera c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
		/// <summary>Host entry: where a point in the world shows on the screen, the inverse of ScreenPointToRay.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = (float)Math.Tan(fov * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Vector3((local.x / local.z / (half * aspect) + 1) / 2 * Screen.width, (local.y / local.z / half + 1) / 2 * Screen.height, local.z);
		}
		/// <summary>A ray from the camera through the screen point: the screen centre looks along the camera's forward.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = (float)Math.Tan(fov * Mathf.Deg2Rad / 2);
			float aspect = (float)Screen.width / Screen.height;
			float nx = (position.x / Screen.width * 2 - 1) * half * aspect, ny = (position.y / Screen.height * 2 - 1) * half;
			// The ray starts at the camera's position, not on the near plane as in Unity, and
			// neither conversion uses rect.
			return new Ray(transform.position, transform.TransformDirection(new Vector3(nx, ny, 1)));
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public sealed class AnimationState
	{
		public string name;
		public float time, speed = 1f, length = 1f;
		public int layer;
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationBlendMode blendMode;
		internal bool playing;
		public bool enabled { get { return playing; } set { playing = value; } }
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// Any name makes a new state, so Play on an unknown clip succeeds; Unity gives
				// null for a missing state and Play returns false.
				if (!states.TryGetValue(name, out s)) { s = new AnimationState { name = name }; states[name] = s; }
				return s;
			}
		}
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.playing; }
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			foreach (AnimationState s in states.Values) if (s.layer == target.layer && s != target) { s.playing = false; s.time = 0; }
			target.playing = true; target.time = 0;
			return true;
		}
		/// <summary>
		/// Switches at once with no fade, and does nothing if the clip already plays; Unity blends
		/// over a fade time.
		/// </summary>
		public void CrossFade(string animation) { if (!IsPlaying(animation)) Play(animation); }
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }
		internal override void AfterClone(Dictionary<Object, Object> map) { states = new Dictionary<string, AnimationState>(); }
		internal override void Advance(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if ((mode == WrapMode.Once || mode == WrapMode.Default) && s.time >= s.length) { s.playing = false; s.time = 0; }
				else if (mode == WrapMode.ClampForever && s.time > s.length) s.time = s.length;
			}
		}
	}

	public sealed class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public Color32 color { get; set; }
			public float size { get; set; }
		}
		public bool enableEmission = true;
		public float duration = 1f;
		public bool loop;
		float age;
		bool playing, paused;
		Particle[] particles = new Particle[0];
		bool isPlaying { get { return playing && !paused; } }
		public void Play() { playing = true; paused = false; age = 0; }
		public void Stop() { playing = false; }
		public void Pause() { paused = true; }
		public bool IsAlive() { return playing; }
		public void SetParticles(Particle[] particles, int size)
		{
			this.particles = new Particle[size];
			Array.Copy(particles, this.particles, Math.Min(size, particles.Length));
		}
		/// <summary>
		/// Plays on every wake, as if play-on-awake were always set.
		/// </summary>
		internal override void EngineAwake() { Play(); }
		internal override void Advance(float dt)
		{
			if (!isPlaying) return;
			age += dt;
			if (!loop && age >= duration) playing = false;
		}
	}
}
