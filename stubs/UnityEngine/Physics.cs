// Stand-in for the Unity engine's physics, plain and no more than the scripts need: rigidbodies move
// under gravity and forces; colliders are boxes (a size the host sets, as a BoxCollider's, not rotated);
// raycasts hit enabled colliders, not one they start inside; when two boxes meet, OnCollisionEnter or, where either is a trigger,
// OnTriggerEnter goes to the scripts of both, once per contact; a falling body stops on a solid box under it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		internal void Box(out Vector3 min, out Vector3 max)
		{
			// The box is axis-aligned: position and scale place and size it, but the transform's
			// rotation is ignored, unlike a Unity BoxCollider, which turns with its transform.
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			Vector3 e = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			min = c - e; max = c + e;
		}
	}
	public class BoxCollider : Collider { }

	public sealed class Rigidbody : Component
	{
		Vector3 v;
		bool sleeping;
		public bool useGravity = true, isKinematic, freezeRotation;
		public float mass = 1f;
		public Vector3 velocity { get { return v; } set { v = value; sleeping = false; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				// Force and Acceleration scale by Time.deltaTime and change the velocity at once,
				// unlike Unity, which applies them over its fixed physics step at the next
				// simulation step.
				case ForceMode.Force: v = v + force * (Time.deltaTime / mass); break;
				case ForceMode.Acceleration: v = v + force * Time.deltaTime; break;
				case ForceMode.Impulse: v = v + force * (1f / mass); break;
				default: v = v + force; break;
			}
			sleeping = false;
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void Sleep() { sleeping = true; v = Vector3.zero; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
		internal float fell;
		internal void Integrate(float dt)
		{
			fell = 0;
			if (isKinematic || sleeping || dt <= 0) return;
			if (useGravity) v = v + Physics.gravity * dt;
			if (v.y < 0) fell = -v.y * dt;
			transform.position = transform.position + v * dt;
		}
	}

	public struct ContactPoint
	{
		Vector3 p;
		Collider mine;
		internal ContactPoint(Vector3 point, Collider thisCollider) { p = point; mine = thisCollider; }
		public Vector3 point { get { return p; } }
		public Collider thisCollider { get { return mine; } }
	}

	public class Collision
	{
		readonly Collider other;
		readonly ContactPoint[] points;
		internal Collision(Collider other, ContactPoint[] points) { this.other = other; this.points = points; }
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
		public ContactPoint[] contacts { get { return points; } }
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;
		internal Vector3 hitPoint;
		internal float hitDistance;
		public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
		public Vector3 point { get { return hitPoint; } }
		public float distance { get { return hitDistance; } }
	}

	public sealed class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static List<Collider> Colliders(List<GameObject> objects)
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = Vector3.Normalize(direction);
			float best = distance;
			bool hit = false;
			foreach (Collider c in Colliders(Engine.ActiveObjects()))
			{
				Vector3 min, max;
				c.Box(out min, out max);
				float t;
				// As in the engine, a ray does not hit a collider it starts inside.
				if (origin.x > min.x && origin.x < max.x && origin.y > min.y && origin.y < max.y && origin.z > min.z && origin.z < max.z) continue;
				if (Slab(origin, d, min, max, out t) && t <= best)
				{
					best = t; hit = true;
					hitInfo.hitCollider = c; hitInfo.hitPoint = origin + d * t; hitInfo.hitDistance = t;
				}
			}
			return hit;
		}

		static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f) { if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; } continue; }
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				if (a > b) { float s = a; a = b; b = s; }
				tmin = Math.Max(tmin, a); tmax = Math.Min(tmax, b);
				if (tmin > tmax) { t = 0; return false; }
			}
			t = tmin;
			return true;
		}

		internal static void Step(List<GameObject> objects)
		{
			float dt = Time.deltaTime;
			foreach (GameObject go in objects)
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null) rb.Integrate(dt);
			}
			// Boxes are measured once a step; only pairs with a body in them can meet.
			List<Collider> cols = Colliders(objects);
			int n = cols.Count;
			Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				cols[i].Box(out mins[i], out maxs[i]);
				Rigidbody body = cols[i].attachedRigidbody;
				bodies[i] = body == null ? null : body;
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Rigidbody ra = bodies[i], rb = bodies[j];
					if (ReferenceEquals(ra, rb)) continue;
					Vector3 amin = mins[i], amax = maxs[i], bmin = mins[j], bmax = maxs[j];
					// Against a box with no body, a falling body's box covers the height it fell this step, so that
					// it cannot drop through the box.
					if (ra == null) bmax.y += rb.fell;
					if (rb == null) amax.y += ra.fell;
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					Collider a = cols[i], b = cols[j];
					// Solid boxes that overlap are not pushed apart, except by Land's upward snap;
					// Unity separates penetrating colliders.
					if (!a.isTrigger && !b.isTrigger)
					{
						Land(ra, amin, maxs[i], bmin, bmax);
						Land(rb, bmin, maxs[j], amin, amax);
					}
					KeyValuePair<Collider, Collider> key = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(key);
				}
			touching.Clear();
			touching.UnionWith(now);
			// Only enter messages are sent here; Unity also sends the Stay and Exit forms of both
			// collision and trigger messages.
			foreach (KeyValuePair<Collider, Collider> p in entered)
			{
				Collider a = p.Key, b = p.Value;
				if (a.destroyed || b.destroyed || !a.enabled || !b.enabled) continue;
				Vector3 amin, amax, bmin, bmax;
				a.Box(out amin, out amax); b.Box(out bmin, out bmax);
				Vector3 point = (new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z))
					+ new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z))) * 0.5f;
				if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
				else
				{
					Tell(a, "OnCollisionEnter", new Collision(b, new[] { new ContactPoint(point, a) }));
					Tell(b, "OnCollisionEnter", new Collision(a, new[] { new ContactPoint(point, b) }));
				}
			}
		}

		// The message goes to the collider's object and, where the body is a parent, to the body's object.
		static void Tell(Collider c, string message, object arg)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			Engine.Send(c.gameObject, message, arg);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, c.gameObject)) Engine.Send(rb.gameObject, message, arg);
		}

		// A falling body stops on top of a solid box under it, if its centre was above that box before this step.
		static void Land(Rigidbody body, Vector3 min, Vector3 max, Vector3 otherMin, Vector3 otherMax)
		{
			if (body == null || body.isKinematic || body.velocity.y > 0) return;
			float centre = (min.y + max.y) / 2 + body.fell;
			if (centre < (otherMin.y + otherMax.y) / 2 || centre < otherMax.y) return;
			Vector3 p = body.transform.position;
			p.y += otherMax.y - min.y;
			body.transform.position = p;
			Vector3 v = body.velocity;
			v.y = 0;
			body.velocity = v;
		}
	}
}
