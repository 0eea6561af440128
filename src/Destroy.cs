using UnityEngine;

public class Destroy : MonoBehaviour
{
	// lifetime of the destroy object
	public float lifetime;

	/// <summary>
	/// Destruction is scheduled on Awake, so lifetime must be set before the object wakes.
	/// </summary>
	void Awake()
	{
		Destroy(gameObject, lifetime);		
	}
}
