using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pooled projectile: spawned through ObjectPool, reset with resetBullet, and returned with Recycle
/// when it leaves bounds, runs out of hits or times out.
/// </summary>
public class Bullet : MonoBehaviour
{
	// bullet type, harpoon, pistol,
	public Constant.BulletType BulletType;
	
	// number of times bullet has hit
	private int currentDestroyCount;
	
	// speed, hitable, bulletType are stored here.
	public BulletDTO BulletProperties;
	public Color BulletColor;
	
	[SerializeField] private GameObject Thurster;
	
	// is hit based bullet
	public bool isHitBased;
	
	// is time based bullet
	public bool isTimeBased;
	private float timer;
	private bool isTimerOn = false;
	
	// delete bullet after seconds
	private float bulletDisappearTime = 2f;
	
	// rotation angle of the bullet.
	public float AngleOffset;
	
	// determines the color of the bullet
	public Constant.BulletColor bColor;
	
	// playerControlScript
	private PlayerControlScript PlayerScript;
	
	// temporary position of bullet
	private Vector3 tempPos;
	
	
	void Start()
	{
		if (GameObject.FindGameObjectWithTag("Hero") != null)
		{
			PlayerScript = GameObject.FindGameObjectWithTag("Hero").gameObject.transform.GetChild(1).gameObject.GetComponent<PlayerControlScript>();	
		}
	}
	
	// determines if button is hold and then hold for few sec and release
	private bool isButtonUp = true;
	
	// reset bullet properties
	public void resetBullet()
	{
		// Colour and sprites are applied before the properties are loaded; the properties come
		// from the global current bullet type, not from this bullet's own BulletType field.
		Constant.setBulletColor(gameObject, bColor);
		Constant.setBulletSprites(gameObject);
		BulletProperties = Constant.getBulletProperties(Constant.CurrentBulletType);
		// A reused bullet keeps its old counters, hit state and physics unless they are cleared
		// here.
		currentDestroyCount = 0;
		timer = 0;
		isTimerOn = true;
		isBulletColliding = false;
		gameObject.renderer.material.color = BulletColor;
		// Velocity and spin are zeroed so the caller's impulse starts from rest, with no motion
		// carried over from the last use.
		gameObject.rigidbody2D.velocity = Vector2.zero;
		gameObject.rigidbody2D.angularVelocity = 0f;
		gameObject.transform.eulerAngles = Vector3.zero;
		// Every reset starts another Timer coroutine.
		StartCoroutine(Timer());
	}
	
	/// <summary>
	/// Sets the bullet speed from Constant based on the gun used.
	/// </summary>
	/// <returns>The bullet speed.</returns>
	public float setBulletSpeed(float speed)
	{
		// The passed speed is ignored; the result depends only on the selected gun name. A name
		// that matches no gun falls back to the harpoon speed.
		if (Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString()))
		{
			return Constant.BulletSpeed.HarpoonSpeed;
		}
		
		if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString()))
		{
			return Constant.BulletSpeed.PistolSpeed;
		}
		
		if (Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString()))
		{
			return Constant.BulletSpeed.ShotGunSpeed;
		}
		
		if (Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString()))
		{
			return Constant.BulletSpeed.SubMachineSpeed;
		}
		
		if (Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString()))
		{
			return Constant.BulletSpeed.AssaultSpeed;
		}
		
		return Constant.BulletSpeed.HarpoonSpeed;
	}
	
	// checks for any bullet which got missed out
	
	public bool isOutOfBound()
	{
		Vector3 BulletPos = gameObject.transform.position;
		
		// Play area box: x from -30 to 30, y from -20 to 50. A bullet at (0, 51) counts as out.
		if (BulletPos.x < -30f || BulletPos.x > 30f || BulletPos.y > 50f || BulletPos.y < -20f)
		{
			return true;	
		}
		
		return false;
	}
	
	// Coroutine for the timer
	IEnumerator Timer()
	{
		// Checks the bounds once per frame until the coroutine is stopped.
		while (true)
		{			
			if (isOutOfBound())
			{
				this.Recycle();
			}
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		isBulletColliding = true;
		bulletCollisionFunctionality(collision);
	}
	
	void OnCollisionExit2D(Collision2D collision)
	{
		isBulletColliding = false;	
	}
	
	// ignore collision for certain objects
	public void ignoreCollision()
	{
		GameObject[] bulletObjArr = GameObject.FindGameObjectsWithTag("Bullet");
		foreach (GameObject bulletObj in bulletObjArr)
		{
			// Uses the 3D Physics API, while the bullets collide through 2D physics.
			Physics.IgnoreCollision(gameObject.collider, bulletObj.collider);	
		}
	}
	
	// handles the physics and functionality for the collision of bullets with different objects
	public void bulletCollisionFunctionality(Collision2D collisionObject)
	{
		switch (collisionObject.gameObject.tag)
		{
			case "GlassWall":
				glassWall(collisionObject);
				break;
			case "ConcreteWall":
			case "ReflectingWall":
				playHitSound(collisionObject);
				reflectingWall();
				break;
			case "WoodenMovePieces":
				playHitSound(collisionObject);
				woodenMovePieces();
				break;
			case "Button":
				buttonHit(collisionObject);
				break;
			case "ButtonWallDoor":
				doorHit();
				break;
			case "Barrel":
				barrelHit(collisionObject);
				break;
			case "Hero":
				// Hitting the hero fails the level at once, whatever hits remain.
				GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
				break;
			default:
			break;
		}
	}
	
	// handles recycle bullet after it hits something
	public void bulletHitStuff()
	{
		if (isHitBased)
		{
			currentDestroyCount = currentDestroyCount + 1;
			
			// Example: with MaxBulletHits 3, the third wall bounce recycles the bullet. A value of
			// 0 or less recycles on the first hit.
			if (currentDestroyCount >= BulletProperties.MaxBulletHits)
			{
				this.Recycle();
			}
		}
	}
	
	void Update()
	{
		// time destruction
		if (isTimeBased && isTimerOn)
		{
			timer += Time.deltaTime;
			
			// Only time-based bullets expire, after 2 seconds of accumulated frame time.
			if (timer >= bulletDisappearTime)
			{
				this.Recycle();
				// The timer is cleared and disarmed so Recycle runs only once per use.
				timer = 0;
				isTimerOn = false;
			}
		}
		
		// bullet rotation
		bulletRotation();
		
		// tempPos keeps the last position seen while the bullet was not touching anything.
		if (!isBulletColliding)
		{
			tempPos = transform.position;	
		}
	}
	
	// rotates the bullet based on the velocity
	private void bulletRotation()
	{
		Vector3 velocity = gameObject.rigidbody2D.velocity;
		// Atan2 of the velocity gives the heading in degrees, so the sprite faces its direction of
		// travel. At zero velocity the angle is 0.
		float angle = Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg;
		transform.localRotation = Quaternion.Euler(0, 0, angle);
	}
	
	private void reflectingWall()
	{
		bulletHitStuff();
	}
	
	private void concreteWall()
	{
		this.Recycle();
	}
	
	// break glass wall 
	private void glassWall(Collision2D collision)
	{
		MirrorScript mScript = collision.gameObject.GetComponent<MirrorScript>();
		
		// A glass wall without MirrorScript must carry WoodenBoxScript, or the call below has no
		// component to act on.
		if (mScript)
		{
			mScript.playAnimation();
		}
		else
		{
			WoodenBoxScript wScript = collision.gameObject.GetComponent<WoodenBoxScript>();
			wScript.playAnimation();
		}
		
		this.Recycle();
	}
	
	private void woodenMovePieces()
	{
	}
	
	private void buttonHit(Collision2D collision)
	{
		
	}
	
	private void doorHit()
	{
		
	}
	
	private void barrelHit(Collision2D collision)
	{
	}
	
	public void onBarrelAnimComplete(tk2dSpriteAnimator pAnimator, tk2dSpriteAnimationClip mAnimClip)
	{
	}
	
	// true while the bullet is in contact with something
	private bool isBulletColliding;
	
	/// <summary>
	/// Plays the hit sound.
	/// </summary>
	public void playHitSound(Collision2D collisionObject)
	{
		// Only objects with an AudioSource play a hit sound.
		if (collisionObject.gameObject.audio != null)
		{
			collisionObject.gameObject.audio.Play();
		}
	}
}
