/*
 * Turns the object once at start by its angle relative to the Hero-tagged object, then each frame
 * bobs its local y within 1.2 of its start height and rocks its z rotation around that turned
 * angle.
 */
using UnityEngine;

public class SineWave : MonoBehaviour {
	
	Vector3 originalPosition;
	float zAngle;
	public GameObject destination;
	
	void Start()
	{
		destination = GameObject.FindGameObjectWithTag("Hero");
		gameObject.transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z+getAngel());
		originalPosition = transform.localPosition;
		zAngle=transform.eulerAngles.z;
	}

	float getAngel()
	{
		float angle=0f;
		
		if(destination != null)
			angle = Mathf.Atan2(transform.position.y - destination.transform.position.y, transform.position.x - destination.transform.position.x) * 180 / Mathf.PI;
		return angle;
	}
	
	void Update()
	{
		transform.localPosition = new Vector3(transform.localPosition.x,
		                                      originalPosition.y + Mathf.Sin(Time.time * 1.9f) *1.2f,
		                                      transform.localPosition.z);
		// Rocks up to 10 degrees either side of zAngle, stored after the Start turn.
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,zAngle+Mathf.Sin(Time.time *2.1f)*-10f);
	}
}
