using UnityEngine;

/// <summary>
/// Each frame shifts the object by a step of length moveDistance along an angle that grows by speed
/// degrees, tracing a loop; with speed 1, one loop takes 360 frames.
/// </summary>
public class AnimateBG : MonoBehaviour 
{
	public float speed;
	public float moveDistance;
	float pX;
	float pY;
	float angle;

	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	    pX = Mathf.Cos (angle * Mathf.Deg2Rad) * moveDistance;
		pY = Mathf.Sin (angle * Mathf.Deg2Rad) * moveDistance;
		angle += speed;
		
		transform.position =new Vector3( transform.position.x+pX,transform.position.y+pY,30);
	}

}
