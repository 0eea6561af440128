/*
 * Moves the object up at 50 units per second when a frame took longer than 0.0156 seconds and down
 * at that rate otherwise, logging every frame.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
    
	
	public float speed = 6f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;

	private Vector3 moveDirection = Vector3.zero;

    // Update is called once per frame
	void Update () {
		
		if(Time.deltaTime > 0.0156)//if deviceis lagging
		{
			transform.Translate(Vector3.up * Time.deltaTime * 50);
			Debug.Log("<<<< IF");
			Debug.Log(Time.deltaTime);
		}
		else
		{
			Debug.Log(">>> ELSE");
			transform.Translate(Vector3.down * Time.deltaTime * 50);
		}
	
	}
}
