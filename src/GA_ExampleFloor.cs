/*
 * Colours itself red; a colliding object named Ball triggers game over at its position and is
 * destroyed.
 */
using UnityEngine;

public class GA_ExampleFloor : MonoBehaviour 
{
	void Start()
	{
		renderer.material.color = Color.red;
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.name.Equals ("Ball"))
		{
			GA_ExampleHighScore.GameOver (collision.transform.position);
			Destroy (collision.gameObject);
		}
	}
}
