using UnityEngine;

public class GrenadeGun : MonoBehaviour
{
	// total count of the bullets
	public int maxBullets;
	
	// bullet object to be instatiated
	public Bullet BulletPrefab;
	
	// bullet exhausts at count
	public int counterBullet;
	
	// bullet speed
	public float bulletSpeed;
	
	// update AngleOffset
	private float AngleOffset;
	
	// clamping y Axis of
	[SerializeField] private GameObject top1;
	[SerializeField] private GameObject top2;
	
	//hud reference
	public HUDScript mHud;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// fire the bullet from the present position of the bullet.
	public void FireBullet()
	{
		// Fires only while shots remain; otherwise the HUD fades and the refill animation is
		// flagged.
		if (maxBullets > counterBullet)
		{
			// recount the bullets
			counterBullet = counterBullet + 1;
			Constant.isBulletsRefilled = false;
			
			// FirePoint game object's position
			Vector3 firePos = gameObject.transform.FindChild("FirePosition").position;
			
			
			// The first child sets the spawn point and, from the gun's pivot, the aim direction.
			Vector3 firePoint = gameObject.transform.GetChild(0).position;		
			
			// spawn from the object pool the bullet used
			Bullet b = ObjectPool.Spawn<Bullet>(BulletPrefab, firePoint, transform.rotation);
			b.resetBullet();
			
			//firing 2neded bullets
			Bullet b2 = ObjectPool.Spawn<Bullet>(BulletPrefab, firePoint, transform.rotation);
			b2.resetBullet();
			Bullet b3 = ObjectPool.Spawn<Bullet>(BulletPrefab, firePoint, transform.rotation);
			b3.resetBullet();
			
			Vector3 bVelocity;
			Vector3 bVelocity2;
			Vector3 bVelocity3;
			bVelocity = (firePoint - transform.position).normalized;
			bVelocity2 =(firePoint - transform.position).normalized;
			bVelocity3 =(firePoint - transform.position).normalized;
			// spread the two extra bullets above and below the main one
			Vector3 velocityVector = new Vector3(bVelocity.x, bVelocity.y , 0f);
			// Example: aim (1, 0) gives the three shots (1, 0), (1, 0.4) and (1, -0.4). The side
			// shots are longer than 1, so they fly faster than the middle one.
			Vector3 velocityVector2 = new Vector3(bVelocity2.x, bVelocity2.y + .4f , 0f);
			Vector3 velocityVector3 = new Vector3(bVelocity3.x, bVelocity3.y - .4f , 0f);
			// add force to the bullets
			b.gameObject.rigidbody2D.AddForce(velocityVector * bulletSpeed, ForceMode2D.Impulse);
			b2.gameObject.rigidbody2D.AddForce(velocityVector2 * bulletSpeed, ForceMode2D.Impulse);
			b3.gameObject.rigidbody2D.AddForce(velocityVector3 * bulletSpeed, ForceMode2D.Impulse);
			if (counterBullet == maxBullets)
			{
			}
			
			// updating the no of bullets in hud
			Constant.totalBullets++;
			mHud.updateHudText();
			mHud.maxBullets = maxBullets;
			mHud.counterBullet = counterBullet;
			mHud.FireBulletButtonPressed();
		}
		else
		{
			mHud.startFading();
			Constant.enableBulletAnimation = true;
		}
	}
	
	// fire bullet wrt the subcomponent
	public void fireSubGun(GameObject gun)
	{
		if (gun.activeSelf)
		{
			gun.GetComponent<SubFireScript>().ShotGunFire();
		}
	}
}
