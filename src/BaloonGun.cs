using UnityEngine;

/// <summary>
/// The bubble gun's clip.
/// </summary>
public class BaloonGun : MonoBehaviour
{
	public int maxBullets = 5;
}
