using UnityEngine;
using System.Collections;

public class Explosive : MonoBehaviour
{
	// radious of impact
	public float rediousOfImpact;
	
	// delay before explodin
	public float delayBeforeExplode;
	
	// amount of time explode takes to cover up redious in seconds
	public float explodeTime;
	
	// status whether exploding
	private bool isExploding;
	
	// explode blast object
	public GameObject blast;
	
	// start for the explosive bullet
	void Start()
	{
		
	}
	
	/// <summary>
	/// Calls this function when explode bullet comes in contact with bullet
	/// </summary>
	public IEnumerator explode()
	{
		if (blast != null)
		{
			blast.SetActive(true);	
		}
		
		// detach parent
		transform.parent = null;
		
		// The explosive shakes for the warning delay before its radius grows.
		iTween.ShakeRotation(gameObject, new Vector3(0, 0, 1f), delayBeforeExplode);
		
		yield return new WaitForSeconds(delayBeforeExplode);
		
		// Explode implementation.
		float integralIncrementInRadius = rediousOfImpact / 5;
		// The radius grows in fifths of rediousOfImpact, one step every explodeTime/5 seconds.
		// Example: radius 5 and time 1 give +1 every 0.2 s.
		float explodeImpactTimeDelta = explodeTime / 5;
		float explodeDuration = 0;
		CircleCollider2D collider = GetComponent<CircleCollider2D>();
		
		isExploding = true;
		
		// A rediousOfImpact of 0 or less skips the growth, and the object is destroyed right after
		// the delay.
		while (collider.radius < rediousOfImpact)
		{
			collider.radius += integralIncrementInRadius;
			explodeDuration += explodeImpactTimeDelta;
			yield return new WaitForSeconds(explodeImpactTimeDelta);
		}
		
		Destroy(gameObject);
	}
	
	// collision with Bullet.
	void OnCollisionEnter2D(Collision2D colObj)
	{
		if (colObj.gameObject.tag == "Bullet")
		{
			// Each bullet contact starts another explode coroutine.
			StartCoroutine(explode());
		}
		
		if (colObj.gameObject.tag == "enemy")
		{
			// enemy kill
			if(colObj.gameObject.GetComponent<Enemy>() != null && colObj.gameObject.GetComponent<Enemy>().isAlive && isExploding)
			{
				colObj.gameObject.GetComponent<Enemy>().explode();
			}
		}
		
		if (colObj.gameObject.tag == "Hero" && isExploding)
		{
			GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
		}
	}
}
