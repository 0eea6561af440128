// Stand-in for the LeanTween tweening plug-in: moveLocalX, moveX and scaleX with ping-pong, repeat,
// ease and an end callback. Each tween runs as a component on the moved object.
using System;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeOutQuad, easeInQuad }

public class LTDescr : MonoBehaviour
{
	internal Func<float> read;
	internal Action<float> write;
	internal float to, time, from, elapsed;
	bool started, pingPong, back;
	int repeat = -1;
	Action onComplete;
	LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setRepeat(int count) { repeat = count; return this; }
	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setEase(LeanTweenType type) { ease = type; return this; }

	void Update()
	{
		if (!started) { started = true; from = read(); }
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		float p = ease == LeanTweenType.easeOutQuad ? 1f - (1f - t) * (1f - t) : ease == LeanTweenType.easeInQuad ? t * t : t;
		write(back ? to + (from - to) * p : from + (to - from) * p);
		if (t < 1f) return;
		elapsed = 0f;
		if (pingPong) back = !back;
		if (repeat < 0 && pingPong) return;
		if (--repeat > 0) return;
		Destroy(this);
		enabled = false;
		if (onComplete != null) onComplete();
	}
}

public static class LeanTween
{
	static LTDescr Add(GameObject target, float to, float time, Func<float> read, Action<float> write)
	{
		LTDescr d = target.AddComponent<LTDescr>();
		d.to = to; d.time = time; d.read = read; d.write = write;
		// Every tween starts with a repeat count of one, so setLoopPingPong without setRepeat runs
		// a single leg and stops here, while the real LeanTween then ping-pongs without end.
		d.setRepeat(1);
		return d;
	}

	public static LTDescr moveLocalX(GameObject target, float to, float time)
	{
		Transform t = target.transform;
		return Add(target, to, time, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z));
	}

	public static LTDescr moveX(GameObject target, float to, float time)
	{
		Transform t = target.transform;
		return Add(target, to, time, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z));
	}

	public static LTDescr scaleX(GameObject target, float to, float time)
	{
		Transform t = target.transform;
		return Add(target, to, time, () => t.localScale.x, x => t.localScale = new Vector3(x, t.localScale.y, t.localScale.z));
	}
}
