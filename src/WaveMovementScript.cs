/*
 * Moves this object along a wave: a coroutine started in Start steps x by forwardSpeed and y by
 * sin(x) times upDownSpeed at the end of every frame, with z kept at 0. Start also finds the
 * object tagged Hero.
 */
using UnityEngine;
using System.Collections;

public class WaveMovementScript : MonoBehaviour {
	public float upDownSpeed;
	public float forwardSpeed;
	 float pX;
	 float pY;
	public Transform target;
   
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag ("Hero").gameObject.transform;
		StartCoroutine (waveRoutine ());
		
		
	}
	
	
	IEnumerator waveRoutine(){
		float distance = Vector3.Distance(transform.position, target.position); //Calculate the distance to target
		while (true) {
			Vector3 vect = transform.position;
			Debug.LogError("Inside");
			pY = Mathf.Sin(vect.x)*upDownSpeed;
			transform.position = new Vector3(vect.x+forwardSpeed,vect.y+pY,0);
			distance = Vector3.Distance(transform.position, target.position);
			yield return new WaitForEndOfFrame();
		}
	}
}
