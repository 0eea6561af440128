using UnityEngine;
using System.Collections;

/// <summary>
/// A slide that a pressed floor button moves by moveBy over moveTime.
/// </summary>
public class MoveAbleSlide : MonoBehaviour
{
	public Vector3 moveBy;
	public float moveTime = 1f;

	public IEnumerator buttonPressed()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x", moveBy.x, "y", moveBy.y, "islocal", true, "time", moveTime, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(moveTime);
	}
}
