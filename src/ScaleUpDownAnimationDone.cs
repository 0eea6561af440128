/*
 * Makes the object pulse by moving its x and y scale between 0.9 and 1.1, starting downward from
 * its initial y scale.
 */
using UnityEngine;

public class ScaleUpDownAnimationDone : MonoBehaviour 
{	
	private float scale;
	private float offset = -1f;
	public float intensity =0.5f;
	// Use this for initialization
	void Start () 
	{
		scale = gameObject.transform.localScale.y;		
	}

	// Update is called once per frame
	void Update () 
	{
		// With intensity 0.5 the scale changes 0.5 per second, so one sweep across the 0.2 range
		// takes 0.4 seconds.
		scale +=(offset * intensity * Time.deltaTime);
		if(scale>1.1f)
		{
			scale = 1.1f;
			offset = -1;
		}
		else if(scale<0.9f)
		{
			scale = 0.9f;
			offset = 1;
		}
		gameObject.transform.localScale = new Vector3(scale,scale,gameObject.transform.localScale.z);
	}
}
