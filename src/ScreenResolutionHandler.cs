/*
 * Stretches this object horizontally by the actual screen aspect over the design aspect from
 * Constant, then stores the world distances between four marker transforms in static fields for
 * other scripts.
 */
using UnityEngine;

public class ScreenResolutionHandler : MonoBehaviour {
	public Transform up, down, left, right;

	public static float screenWorldHeight;
	public static float screenWorldWidth = 0;

	private float defaultRatio = Constant.SCREEN_WIDTH/Constant.SCREEN_HEIGHT;

	public void Start()
	{
		float currentRatio = (float)Screen.width / (float)Screen.height;
		Vector3 scale = transform.localScale;
		// Example: a 16:9 screen against a 4:3 design ratio gives an x scale near 1.33.
		transform.localScale = new Vector3(currentRatio/defaultRatio, scale.y, scale.z);
		CalculateWorldDimensions();
	}

	private void CalculateWorldDimensions()
	{
		// Both sizes update only when all four markers are assigned; otherwise the statics keep
		// earlier values.
		if(up != null && down != null && left != null && right != null)
		{
			screenWorldWidth = Mathf.Abs(right.position.x - left.position.x);
			screenWorldHeight = Mathf.Abs(up.position.y - down.position.y);
		}
	}
}
