using UnityEngine;

/// <summary>
/// A body part of an enemy's ragdoll; enemyObj is the enemy it belongs to.
/// </summary>
public class RagDollBodyPart : MonoBehaviour
{
	public Enemy enemyObj;
}
