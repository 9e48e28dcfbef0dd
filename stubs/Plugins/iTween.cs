// Stands in for the iTween tweening script: ScaleTo, RotateAdd, PunchScale, PunchPosition, Hash, EaseType.
// A tween is this component added to the target; it runs on the player loop and removes itself at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// Every ease the callers ask for is linear, so "easetype" needs no reading.
	public enum EaseType { linear }

	private string kind;
	private Vector3 amount, startVector;
	private Quaternion startRotation;
	private float time, delay, elapsed;
	private bool started;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, "scale", scale, time, 0f); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", (Vector3)args["scale"], Convert.ToSingle(args["time"]), Convert.ToSingle(args["delay"])); }
	public static void RotateAdd(GameObject target, Vector3 amount, float time) { Launch(target, "rotate", amount, time, 0f); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotate", (Vector3)args["amount"], Convert.ToSingle(args["time"]), 0f); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { Launch(target, "punchscale", amount, time, 0f); }
	public static void PunchPosition(GameObject target, Vector3 amount, float time) { Launch(target, "punchposition", amount, time, 0f); }

	// A new tween of one kind on an object replaces the running one of that kind.
	private static void Launch(GameObject target, string kind, Vector3 amount, float time, float delay)
	{
		foreach (var old in target.GetComponents<iTween>()) if (old.kind == kind) old.Stop();
		var tween = target.AddComponent<iTween>();
		tween.kind = kind; tween.amount = amount; tween.time = time; tween.delay = delay;
	}

	// A punch that stops early still puts the object back where it started.
	private void Stop()
	{
		if (started && kind == "punchscale") transform.localScale = startVector;
		if (started && kind == "punchposition") transform.localPosition = startVector;
		kind = null;
		Destroy(this);
	}

	private void Update()
	{
		if (kind == null) return;
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		if (!started)
		{
			started = true;
			startVector = kind == "punchposition" ? transform.localPosition : transform.localScale;
			startRotation = transform.localRotation;
		}
		elapsed += Time.deltaTime;
		float f = Math.Min(elapsed / time, 1f);
		float punch = (float)Math.Sin(Math.PI * f);
		if (kind == "scale") transform.localScale = startVector + (amount - startVector) * f;
		if (kind == "rotate") transform.localRotation = startRotation * Quaternion.Euler(amount * f);
		if (kind == "punchscale") transform.localScale = startVector + amount * punch;
		if (kind == "punchposition") transform.localPosition = startVector + amount * punch;
		if (f >= 1f) Stop();
	}
}
