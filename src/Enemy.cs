using UnityEngine;

/// <summary>
/// An enemy that civilians, knives and explosives check: alive until it explodes.
/// </summary>
public class Enemy : MonoBehaviour
{
	public bool isAlive = true;

	public void explode()
	{
		isAlive = false;
		Destroy(gameObject);
	}
}
