/*
 * Rocks the object back and forth about its local z axis, reversing direction once the angle
 * passes 10 or -10 degrees.
 */
using UnityEngine;

public class MainSceenObjectRotation : MonoBehaviour {

	private float rotation;
	private float offset = 5;
	public float intensity = 0.5f;

	// Use this for initialization
	void Start () {
		// localRotation.z is a quaternion component, not an angle in degrees, so the rocking
		// starts near zero for small tilts.
		rotation = this.transform.localRotation.z;

	}

	// Update is called once per frame
	void Update () {
		rotation += offset * intensity * Time.deltaTime;
		// The direction flips only after the limit is crossed, so the angle can overshoot by one
		// frame's step.
		if(rotation > 10)
		{
			offset = -5;
		}
		else if(rotation < -10)
		{
			offset = 5;
		}

		this.transform.localRotation = Quaternion.Euler(new Vector3(this.transform.localEulerAngles.x,
		                                                            this.transform.localEulerAngles.y,
		                                                            rotation));
	}
}
