/*
 * Gives the helmet fish its health from a per-upgrade table indexed by
 * Constant.CURRENT_LEVEL_Upgrade. The stats are applied in Start and again by the spawner after
 * each pooled spawn. The class also holds tween and angle helpers that use the Hero object found
 * in Start.
 */
using UnityEngine;
public class HelmetFishScript : EnemyCollisionScript
{
	public tk2dTextMesh health;
	public GameObject blast;
	private Vector3 driverPos;
	private Quaternion driverRotation;

	private GameObject destination;
	public int movingOffset = 5;
	public int unlockLevel=1;
	public int cashGained=35;
	public float attack=5;

	/// <summary>
	/// Indexed by Constant.CURRENT_LEVEL_Upgrade, which must lie in 0 to 9; upgrade 0 gives 150 and
	/// upgrade 1 gives 200.
	/// </summary>
	private int[] Helmet_FISH_HEALTH_UPGRADE=new int[]{150, 200, 70, 80, 90, 100, 100, 100, 100, 100};
	
	void Start()
	{
		destination = GameObject.FindGameObjectWithTag ("Hero");
		
		setEnemyStats();
	}
	
	/// <summary>
	/// Drops the fish one unit, then bobs it up by a random 2 to 4 units and back every second. Its
	/// z angle rocks between +5 and -5 degrees of where it started.
	/// </summary>
	void changeFishDirectionAndAngle()
	{
		gameObject.transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y-1,transform.localPosition.z);
		float range = Random.Range (2f,4f);
		iTween.MoveTo(gameObject,iTween.Hash("y",gameObject.transform.localPosition.y+range, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1f));
		gameObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z+5);
		iTween.RotateTo(gameObject, iTween.Hash("z",gameObject.transform.localRotation.eulerAngles.z-10, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1f));
	}

	/// <summary>
	/// Angle in degrees of the line from the Hero to this fish; a fish straight right of the Hero
	/// gives 0, straight left gives 180. It needs Start to have found the Hero.
	/// </summary>
	float getAngel ()
	{

		float angle = Mathf.Atan2 (transform.position.y - destination.transform.position.y, transform.position.x - destination.transform.position.x) * 180 / Mathf.PI;
		return angle;
	}

	void Update () {
	}

	/// <summary>
	/// Sets both maximum and current health, so a reused pooled fish starts at full health.
	/// </summary>
	public override void setEnemyStats()
	{
		EnemyBO enemyBO = GetComponent<EnemyBO>();
		int currentLevelUpgrade = Constant.CURRENT_LEVEL_Upgrade;
		enemyBO.setEnemyMaxHealth (Helmet_FISH_HEALTH_UPGRADE [currentLevelUpgrade]);
		enemyBO.setEnemyCurrentHealth (Helmet_FISH_HEALTH_UPGRADE [currentLevelUpgrade]);
	}
}
