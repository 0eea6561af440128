/*
 * Fades a set of tk2d sprites out by lowering one shared alpha every frame, then disables itself
 * once alpha falls below zero.
 */
using UnityEngine;

public class FadeOutAllSprites : MonoBehaviour {
	
	public tk2dSprite[] sprites;
	Color color;
	float offset = -1f;
	public float intensity = 2f;
	// Use this for initialization
	void Start ()
	{
		// The components start at 255 although Color uses 0 to 1, so the first Update clamps alpha
		// to 1.
		color = new Color(255f,255f,255f,255f);
	}
	
	void Update ()
	{
		
		// With intensity 2 the fade from 1 to 0 takes half a second.
		color.a = color.a + offset * intensity * Time.deltaTime;
		
		if(color.a > 1)
		{
			color.a = 1;
			offset = -1f;
		}
		else if(color.a < 0)
		{
			// The sprites still receive this frame's color below before updates stop.
			this.enabled = false;
		}
		foreach (tk2dSprite sprite in sprites) {
			sprite.color =  color;
		}
	}
	
}
