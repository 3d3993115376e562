// Stand-in for iTween, the tweening library: PointOnPath computes the point on a smooth curve through the
// path's points; MoveUpdate/RotateUpdate move the target part of the way toward the value each frame
// they are called; ScaleTo and RotateAdd run over the time given, frame by frame. DrawPath is an editor
// gizmo and draws nothing.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 fromScale, toScale, rotatePerSecond;
	float duration, elapsed, rotateLeft;
	bool scaling;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static Vector3 PointOnPath(List<Transform> path, float percent) { return PointOnPath(path.ToArray(), percent); }

	/// <summary>A Catmull-Rom curve through the points, each segment an equal share of the fraction.</summary>
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		int n = path.Length;
		if (n == 0) return Vector3.zero;
		if (n == 1) return path[0].position;
		Vector3[] pts = new Vector3[n + 2];
		for (int i = 0; i < n; i++) pts[i + 1] = path[i].position;
		pts[0] = pts[1] + (pts[1] - pts[2]);
		pts[n + 1] = pts[n] + (pts[n] - pts[n - 1]);
		int segments = n - 1;
		percent = Mathf.Clamp01(percent);
		int s = Mathf.CeilToInt(percent * segments) - 1;
		if (s < 0) s = 0;
		if (s > segments - 1) s = segments - 1;
		float u = percent * segments - s;
		Vector3 a = pts[s], b = pts[s + 1], c = pts[s + 2], d = pts[s + 3];
		return (((-a + b * 3f - c * 3f + d) * (u * u * u)) + ((a * 2f - b * 5f + c * 4f - d) * (u * u)) + ((-a + c) * u) + b * 2f) * 0.5f;
	}

	public static void DrawPath(List<Transform> path, Color color) { }
	public static void DrawPath(Transform[] path, Color color) { }

	public static void MoveUpdate(GameObject target, Vector3 position, float time)
	{
		target.transform.position = Vector3.Lerp(target.transform.position, position, Step(time));
	}

	public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
	{
		Vector3 from = target.transform.eulerAngles;
		float t = Step(time);
		target.transform.eulerAngles = new Vector3(LerpAngle(from.x, rotation.x, t), LerpAngle(from.y, rotation.y, t), LerpAngle(from.z, rotation.z, t));
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		iTween tween = Tween(target);
		tween.scaling = true;
		tween.fromScale = target.transform.localScale;
		tween.toScale = scale;
		tween.duration = time;
		tween.elapsed = 0;
	}

	/// <summary>Adds the rotation given ("x", "y", "z") at "speed" degrees a second, or over "time" seconds.</summary>
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Vector3 amount = new Vector3(Number(args, "x"), Number(args, "y"), Number(args, "z"));
		float total = amount.magnitude;
		float seconds = args.ContainsKey("speed") ? (Number(args, "speed") > 0 ? total / Number(args, "speed") : float.PositiveInfinity)
			: args.ContainsKey("time") ? Number(args, "time") : 1f;
		iTween tween = Tween(target);
		tween.rotateLeft = total;
		tween.rotatePerSecond = float.IsInfinity(seconds) ? Vector3.zero : amount * (1f / Mathf.Max(seconds, 0.001f));
	}

	static iTween Tween(GameObject target) { return target.GetComponent<iTween>() ?? target.AddComponent<iTween>(); }
	static float Step(float time) { return time <= 0 ? 1f : Mathf.Clamp01(Time.deltaTime / time); }
	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f; }
	static float LerpAngle(float a, float b, float t)
	{
		float d = ((b - a) % 360f + 540f) % 360f - 180f;
		return a + d * t;
	}

	void Update()
	{
		if (scaling)
		{
			elapsed += Time.deltaTime;
			float t = duration <= 0 ? 1f : Mathf.Clamp01(elapsed / duration);
			transform.localScale = Vector3.Lerp(fromScale, toScale, t);
			if (t >= 1f) scaling = false;
		}
		if (rotateLeft > 0 && rotatePerSecond != Vector3.zero)
		{
			Vector3 step = rotatePerSecond * Time.deltaTime;
			if (step.magnitude > rotateLeft) step = Vector3.Normalize(step) * rotateLeft;
			rotateLeft -= step.magnitude;
			transform.Rotate(step.x, step.y, step.z);
		}
	}
}
