/*
 * Sets up a small fish enemy: it finds the Hero-tagged object, shows the tutorial arrow on level 1
 * until that tutorial has played, and sets EnemyBO health from a table indexed by the current
 * level upgrade.
 */
using UnityEngine;

public class SmallFish : EnemyCollisionScript {


	public int movingOffset = 5;
	public int unlockLevel = 1;
	public int cashGained = 15;
	public float attack = 3;
	/// <summary>
	/// Health per upgrade index; an index outside its ten entries throws.
	/// </summary>
	private int[] SMALL_FISH_HEALTH_UPGRADE = new int[]{50,200, 70,80,90,100,100, 100, 100, 100 };
	public tk2dTextMesh health;
	public GameObject blast;
	public GameObject tutorialArrow;

	
	Vector3 driverPos;
	Quaternion driverRotation;

	GameObject destination;

	void Start()
	{
		destination = GameObject.FindGameObjectWithTag("Hero");

		if(Constant.CURRENT_LEVEL == 1 && !PreferenceManager.getHasTutorialPlayed(1))
		{
			tutorialArrow.SetActive(true);
		}

		setEnemyStats();
	}

	void changeFishDirectionAndAngle()
	{
		gameObject.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y-1, transform.localPosition.z);

		// Drops the fish one unit, then ping-pongs its local y between there and 2 to 4 units
		// higher, one second per leg.
		float position = Random.Range(2.0f,4f);
		iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.localPosition.y + position, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1.0f));

		// Tilts 5 degrees, then ping-pongs z toward 10 degrees below the tilted angle.
		gameObject.transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z+5f);
		
		iTween.RotateTo (gameObject, iTween.Hash ("z", gameObject.transform.localRotation.eulerAngles.z - 10, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1.0f)); 
		
	}

	float getAngel()
	{
		float angle = Mathf.Atan2(transform.position.y - destination.transform.position.y, transform.position.x - destination.transform.position.x) * 180 / Mathf.PI;
		return angle;
	}

	void Update () {
	}	

	public override void setEnemyStats() {
		EnemyBO smallFishEnemyBO = GetComponent<EnemyBO>();
		
		
		int smallFishUpgrade=Constant.CURRENT_LEVEL_Upgrade;
		
		// Max and current health both come from the same entry, so index 1 gives 200 for each.
		smallFishEnemyBO.setEnemyMaxHealth(SMALL_FISH_HEALTH_UPGRADE[smallFishUpgrade]);
		smallFishEnemyBO.setEnemyCurrentHealth(SMALL_FISH_HEALTH_UPGRADE[smallFishUpgrade]);
		
	}
}
