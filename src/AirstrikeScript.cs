using UnityEngine;

/// <summary>
/// The paid airstrike: a bullet drops on every fish on screen.
/// </summary>
public class AirstrikeScript : MonoBehaviour
{
	public Bullet BulletPrefab;

	public void launchStrike()
	{
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
		{
			Bullet bullet = ObjectPool.Spawn<Bullet>(BulletPrefab, enemy.transform.position, Quaternion.identity);
			bullet.resetBullet();
		}
	}
}
