/*
 * Scrolls this object's main texture sideways in a coroutine started in Start; stopParallax makes
 * the speed shrink each frame, then halts scrolling four seconds later.
 */
using UnityEngine;
using System.Collections;

public class ParallaxHandler : MonoBehaviour{
	private float yOffset;
	public float SPEED = 0.5f;
	private bool isStopping;

	void Start () {
		StartCoroutine(startMovement());	
	}

	public void stopParallax()
	{
		isStopping = true;

		// Invoke looks up stopMovement by its name string, so renaming that method breaks this
		// call.
		Invoke("stopMovement", 4);
	}

	public void stopMovement(){
		StopAllCoroutines();
	}

	private IEnumerator startMovement ()
	{
		while (true) {
			yield return new WaitForEndOfFrame ();
			if(isStopping)
			{
				//slow the speed down
				SPEED = SPEED * 0.99f;
			}
			yOffset += SPEED * Time.deltaTime;
			if(yOffset > 1)
			{
				// Wrapping keeps the offset below 1; for example, 1.02 becomes 0.02.
				yOffset -= 1;
			}
			gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (yOffset, 0));
			yield return Constant._sync(this);
		}
	}

}
