using UnityEngine;

/// <summary>
/// Fires pooled bullets while the shot count is below maxBullets, spends one shot each time, fires
/// any active sub guns, and mirrors the counts into the HUD. When the gun is empty it starts the
/// HUD's empty-gun feedback instead. Apart from firing, it maps the selected gun name to a rate of
/// fire taken from Constant.
/// </summary>
public class Pistol : MonoBehaviour {

	public int maxBullets;
    public  Bullet BulletPrefab;
    public int counterBullet;
    public float bulletSpeed;
    public float ForceApplied=20000f;
    public float fireAngleDelta=0.1f;

    float AngleOffset;

    [SerializeField]
    private GameObject   top1;
    [SerializeField]
    private GameObject   top2;

    // Make a reference to your HUD script.
    public HUDScript mHud;
    void Start ()
    {
    }

    public void FireBullet()
    {
        Vector3 positionFire = gameObject.transform.GetChild(0).position;
        Vector3 dir = (positionFire - transform.position).normalized;

        Vector2 runVelocity = new Vector2(dir.x, dir.y);

        // The y offset is added after normalising, so a direction of (1, 0) with a delta of 0.1
        // becomes (1, 0.1), a slightly upward and slightly stronger push.
        runVelocity = new Vector2(runVelocity.x, runVelocity.y + fireAngleDelta);

        // With maxBullets 6, shots go out while counterBullet is 0 to 5; the seventh press goes to
        // the empty branch.
        if (maxBullets > counterBullet)
        {
            Constant.totalBulletsFired = Constant.totalBulletsFired + 1;
            counterBullet =counterBullet + 1;
            Constant.isBulletsRefilled=false;
            Vector3 position = gameObject.transform.FindChild("FirePosition").position;

            Bullet obj = ObjectPool.Spawn(BulletPrefab, position, transform.rotation) as Bullet;
            obj.resetBullet();
            // ForceApplied is replaced by whatever the bullet returns, so that value carries over
            // into later shots.
            ForceApplied = obj.setBulletSpeed(ForceApplied);
            var rigi=obj.gameObject.rigidbody2D;

            rigi.AddForce(runVelocity * ForceApplied, ForceMode2D.Impulse); 
            obj.transform.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            // Each sub gun fires only while its object is active.
            fireSubGun(top1);
            fireSubGun(top2);
            Constant.totalBullets = counterBullet;
            mHud.updateHudText();
            mHud.maxBullets = maxBullets;
            mHud.counterBullet = counterBullet;
            mHud.FireBulletButtonPressed();
          
        }
        else
        {
            // The empty-gun branch changes no counters.
            mHud.startFading();
            Constant.enableBulletAnimation = true;
        }
    }

    public void fireSubGun(GameObject gun)
    {
        if (gun.activeSelf)
            gun.GetComponent<SubFireScript>().Fire();
    }

    public float getRateOfFire()
    {
        // The name is compared against enum names as strings; any name that matches none of them
        // returns Constant.BulletSpeed.HarpoonSpeed.
        if (Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString()))
        {
            return Constant.RateOfFire.HarpoonRateOfFire;
        }else if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString()))
        {
            return Constant.RateOfFire.PistolRateOfFire;
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString()))
        {
            return Constant.RateOfFire.ShotGunRateOfFire;
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString()))
        {
            return Constant.RateOfFire.SubMachineRateOfFire;
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString()))
        {
            return Constant.RateOfFire.AssaultRateOfFire;
        }
        return Constant.BulletSpeed.HarpoonSpeed;

    }
}
