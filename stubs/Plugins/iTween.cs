// Stand-in for the iTween tweening plug-in: a component on the moved object that moves, scales or
// turns it over the given time (disabling the component pauses it), loops or ping-pongs, and sends
// oncomplete by message. Only the calls and hash keys the game uses.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, spring, punch }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Shake, Punch }

	Kind kind;
	Hashtable args;
	Vector3 from, to;
	bool[] axes = { true, true, true };
	bool local, started, reverse;
	float time = 1f, delay, elapsed;
	/// <summary>
	/// Defaults to easeOutQuad, whereas the real iTween defaults to easeOutExpo, which this enum
	/// does not offer.
	/// </summary>
	EaseType ease = EaseType.easeOutQuad;
	LoopType loop = LoopType.none;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// A trailing key without a value is dropped silently, while the real iTween logs an error
		// for an odd count and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static Hashtable Simple(string key, Vector3 value, float time) { return Hash(key, value, "time", time); }

	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, Kind.Move, "to", Simple("position", position, time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, "to", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.Move, "by", args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, Kind.Scale, "to", Simple("scale", scale, time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, "to", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, Kind.Scale, "from", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, "to", args); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { Launch(target, Kind.Shake, "by", Simple("amount", amount, time)); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, Kind.Punch, "by", args); }

	static void Launch(GameObject target, Kind kind, string method, Hashtable args)
	{
		if (target == null) return;
		// Adds a new tween beside any already running on the target, so two moves on one object
		// both write the transform each frame. The real iTween ends one of two tweens of the same
		// type and method when the newer one starts.
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.args["method"] = method;
		if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
		if (args.Contains("easetype")) tween.ease = (EaseType)args["easetype"];
		if (args.Contains("looptype")) tween.loop = (LoopType)args["looptype"];
		if (args.Contains("islocal")) tween.local = (bool)args["islocal"];
		if (kind == Kind.Shake || kind == Kind.Punch) tween.ease = EaseType.linear;
	}

	Vector3 Current
	{
		get
		{
			switch (kind)
			{
				case Kind.Move: return local ? transform.localPosition : transform.position;
				case Kind.Scale: return transform.localScale;
				default: return local ? transform.localEulerAngles : transform.eulerAngles;
			}
		}
		set
		{
			Vector3 now = Current;
			for (int i = 0; i < 3; i++) if (!axes[i]) Set(ref value, i, Get(now, i));
			switch (kind)
			{
				case Kind.Move: if (local) transform.localPosition = value; else transform.position = value; break;
				case Kind.Scale: transform.localScale = value; break;
				default: if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; break;
			}
		}
	}

	static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
	static void Set(ref Vector3 v, int i, float f) { if (i == 0) v.x = f; else if (i == 1) v.y = f; else v.z = f; }

	void Begin()
	{
		started = true;
		from = Current;
		string key = kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "amount";
		string method = (string)args["method"];
		Vector3 given = from;
		if (kind == Kind.Shake || kind == Kind.Punch) given = Vector3.zero;
		if (args.Contains(key)) given = (Vector3)args[key];
		else
		{
			string[] names = { "x", "y", "z" };
			for (int i = 0; i < 3; i++)
			{
				axes[i] = args.Contains(names[i]);
				if (axes[i]) Set(ref given, i, Convert.ToSingle(args[names[i]]));
			}
		}
		if (kind == Kind.Shake || kind == Kind.Punch) { to = given; return; }
		if (method == "by") to = from + given;
		else if (method == "from") { to = from; from = given; }
		else to = given;
		if (kind == Kind.Rotate)
			for (int i = 0; i < 3; i++) Set(ref to, i, Get(from, i) + Mathf.Clamp(Delta(Get(from, i), Get(to, i)), -180f, 180f));
	}

	static float Delta(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	void Update()
	{
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		if (!started) Begin();
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		Apply(t);
		if (t < 1f) return;
		if (loop == LoopType.loop) { elapsed = 0f; return; }
		if (loop == LoopType.pingPong) { elapsed = 0f; reverse = !reverse; return; }
		Finish();
	}

	void Apply(float t)
	{
		float p = Ease(ease, reverse ? 1f - t : t);
		if (kind == Kind.Shake)
		{
			Vector3 shake = t >= 1f ? Vector3.zero : new Vector3(to.x * UnityEngine.Random.Range(-1f, 1f), to.y * UnityEngine.Random.Range(-1f, 1f), to.z * UnityEngine.Random.Range(-1f, 1f)) * (1f - t);
			Current = from + shake;
		}
		else if (kind == Kind.Punch)
			Current = from + to * (Mathf.Sin(t * Mathf.PI * 3f) * (1f - t));
		else
			Current = from + (to - from) * p;
	}

	void Finish()
	{
		enabled = false;
		Destroy(this);
		if (!args.Contains("oncomplete")) return;
		GameObject target = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		if (target == null) return;
		if (args.Contains("oncompleteparams")) target.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else target.SendMessage((string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver, false);
	}

	static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
			case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.easeOutBack: return 1f - Ease(EaseType.easeInBack, 1f - t);
			case EaseType.easeInOutBack: return t < 0.5f ? Ease(EaseType.easeInBack, 2f * t) / 2f : 0.5f + Ease(EaseType.easeOutBack, 2f * t - 1f) / 2f;
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			// spring and punch fall back to the quadratic ease-out curve here, while the real
			// iTween has its own curves for both.
			default: return 1f - (1f - t) * (1f - t);
		}
	}
}
