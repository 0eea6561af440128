using UnityEngine;

/// <summary>
/// Jitters the camera's position and rotation around the pose it had at start, with the strength
/// set by Shake and fading by a fixed amount each frame.
/// </summary>
public class CameraShake : MonoBehaviour 
{
	Vector3 Position;
	Quaternion Rotation;
	public float Intensity = .1f;
	float ShakeDecay = 0.01f;

	// Use this for initialization
	void Start () 
	{
		Position = transform.position;
		Rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Intensity > 0)
		{
			transform.position = Position + Random.insideUnitSphere * Intensity;
			transform.rotation = new Quaternion(
				Rotation.x + Random.Range(-Intensity,Intensity) * .02f, 
				Rotation.y + Random.Range(-Intensity,Intensity) * .02f,
				Rotation.z + Random.Range(-Intensity,Intensity) * .02f,
				Rotation.w + Random.Range(-Intensity,Intensity) * .02f);
			
			// Fading by 0.01 per frame means Shake(0.5) jitters for about 50 frames, and the
			// default 0.1 for about ten.
			Intensity -= ShakeDecay;
		}
	}

	public void Shake(float val){
		Intensity = val;
	}
}
