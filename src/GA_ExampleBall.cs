/*
 * Holds the ball at constant Speed, launched downward with a random sideways part between -0.1 and
 * 0.1.
 */
using UnityEngine;

public class GA_ExampleBall : MonoBehaviour {
	public float Speed = 1;
	
	void Start() 
	{
		rigidbody.velocity = new Vector3(Random.value*0.2f-0.1f, -1, 0) * Speed;
	}
	
	void Update() 
	{
		rigidbody.AddForce(Vector3.down*0.0001f);
		rigidbody.velocity = rigidbody.velocity.normalized * Speed;
	}
}
