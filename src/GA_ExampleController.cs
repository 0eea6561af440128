/*
 * Pushes the rigidbody horizontally toward input times Speed, changing x velocity by at most
 * MaxVelocityChange per frame and leaving y and z alone.
 */
using UnityEngine;

public class GA_ExampleController : MonoBehaviour 
{
	public float Speed = 1;
	public float MaxVelocityChange = 10;

	void Update() 
	{
		Vector3 targetVelocity = new Vector3(Input.GetAxis("Horizontal"), 0,0);
		
		targetVelocity *= Speed;
		
		Vector3 velocity = rigidbody.velocity;
		Vector3 velocityChange = targetVelocity - velocity;
			
		velocityChange.x = Mathf.Clamp(velocityChange.x, -MaxVelocityChange, MaxVelocityChange);
		velocityChange.y = 0;
		velocityChange.z = 0;
			
		rigidbody.AddForce(velocityChange, ForceMode.VelocityChange);
	}
}
