using UnityEngine;

/// <summary>
/// The knife gun's clip.
/// </summary>
public class KnifeGun : MonoBehaviour
{
	public int maxShots = 5;
}
