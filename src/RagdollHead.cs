using UnityEngine;

/// <summary>
/// The head of an enemy's ragdoll; enemyObj is the enemy it belongs to.
/// </summary>
public class RagdollHead : MonoBehaviour
{
	public Enemy enemyObj;
}
