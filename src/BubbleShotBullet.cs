using UnityEngine;

/// <summary>
/// A bubble shot: a civilian it hits is caught inside and floats up with it.
/// </summary>
public class BubbleShotBullet : MonoBehaviour
{
	public float riseSpeed = 50f;

	public void attachBaloon(GameObject civilian)
	{
		civilian.transform.parent = transform;
		rigidbody2D.gravityScale = 0;
		rigidbody2D.velocity = new Vector2(0, riseSpeed);
	}
}
