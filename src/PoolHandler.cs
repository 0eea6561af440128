/*
 * Spawns a pooled text at a point, floats it up by riseDistance with iTween and recycles it once
 * showTime has passed. Awake builds the pool and sets the static instance, so getTextEffect works
 * only after Awake has run.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Floating texts (cash gained, damage taken) taken from a pool.
/// </summary>
public class PoolHandler : MonoBehaviour
{
	public static PoolHandler instance;
	public TextMesh textEffectPrefab;
	public float riseDistance = 40f;
	public float showTime = 1f;

	void Awake()
	{
		instance = this;
		ObjectPool.CreatePool<TextMesh>(textEffectPrefab);
	}

	public void getTextEffect(Vector3 position, string text)
	{
		TextMesh effect = ObjectPool.Spawn<TextMesh>(textEffectPrefab, position, Quaternion.identity);
		effect.text = text;
		iTween.MoveTo(effect.gameObject, iTween.Hash("y", position.y + riseDistance, "time", showTime, "easetype", iTween.EaseType.linear));
		StartCoroutine(recycleTextEffect(effect));
	}

	IEnumerator recycleTextEffect(TextMesh effect)
	{
		// This wait matches the tween's duration, so the text is recycled just as its rise ends.
		yield return new WaitForSeconds(showTime);
		effect.Recycle();
	}
}
