using UnityEngine;

/// <summary>
/// A gun mounted beside the hero's main gun: fires along its own facing, one bullet or a spread
/// of three.
/// </summary>
public class SubFireScript : MonoBehaviour
{
	public Bullet BulletPrefab;
	public float bulletSpeed = 30f;

	public void Fire()
	{
		fireBullet(0f);
	}

	public void ShotGunFire()
	{
		fireBullet(0f);
		fireBullet(0.4f);
		fireBullet(-0.4f);
	}

	void fireBullet(float spread)
	{
		Bullet bullet = ObjectPool.Spawn<Bullet>(BulletPrefab, transform.position, transform.rotation);
		bullet.resetBullet();
		Vector3 direction = transform.right;
		bullet.rigidbody2D.AddForce(new Vector2(direction.x, direction.y + spread) * bulletSpeed, ForceMode2D.Impulse);
	}
}
