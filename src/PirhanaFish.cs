/*
 * Sets up a piranha enemy. On Start it looks up the object tagged "Hero" as its target and loads
 * its health for the current upgrade level into the EnemyBO component through the setEnemyStats
 * override. Two private helpers give it motion and aim: one starts looping bob-and-rock tweens,
 * and the other measures its angle relative to the hero.
 */
using System;
using UnityEngine;

public class PirhanaFish : EnemyCollisionScript
{	

	public tk2dTextMesh health;
	public GameObject blast;
	Vector3 driverPos;
	Quaternion driverRotation;
	GameObject destination;

	public int movingOffset = 5;
	public int unlockLevel = 1;
	public int cashGained = 200;
	public float attack = 30f;
	/// <summary>
	/// Health for each upgrade level, indexed by Constant.CURRENT_LEVEL_Upgrade. The array has ten
	/// entries, so only levels 0–9 are valid and any other level throws IndexOutOfRangeException.
	/// </summary>
	private int[] PIRHANA_FISH_HEALTH_UPGRADE = {400,300,3800,450,510,600,100,100,100,100};

	void Start () {

		// getAngel reads this target, so it must be set first. It stays null if no object carries
		// the "Hero" tag.
		destination = GameObject.FindGameObjectWithTag ("Hero");
	setEnemyStats();

	}

	private void changeFishDirectionAndAngle()
	{
		// Dropping 1 unit before the tween makes the bob run from y-1 to y-1+bobHeight. For
		// example, starting at y 0 with bobHeight 3 gives a range from -1 to 2.
		this.gameObject.transform.localPosition = new Vector3 (this.transform.localPosition.x, this.transform.localPosition.y-1f, this.transform.localPosition.z);
		float bobHeight = UnityEngine.Random.Range(2f, 4f);
		
		iTween.MoveTo(this.gameObject, iTween.Hash("y",this.gameObject.transform.localPosition.y + bobHeight, "looptype", iTween.LoopType.pingPong,
		                                    "islocal", true, "easetype", iTween.EaseType.linear, "time", 1f));
		// The sprite tilts +5 degrees and then ping-pongs toward 10 degrees below that tilt, so it
		// rocks between +5 and -5 around its starting angle.
		this.gameObject.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y,  this.transform.eulerAngles.z + 5);
		iTween.RotateTo (this.gameObject,iTween.Hash("z",gameObject.transform.localRotation.eulerAngles.z - 10, "looptype", iTween.LoopType.pingPong,
		                                             "islocal", true, "easetype", iTween.EaseType.linear, "time", 1f));
	}

	private float getAngel()
	{
		// Atan2 of the vector from the hero to this fish, converted to degrees. A fish directly
		// right of the hero gives 0, and one directly above gives 90.
		float angle = Mathf.Atan2 (this.transform.position.y - destination.transform.position.y , this.transform.position.x -  destination.transform.position.x) * 180 / Mathf.PI;
		return angle;	
	}


	public override void setEnemyStats()
	{
		EnemyBO enemyBOObject = GetComponent<EnemyBO>();
		int upgradeLevel = Constant.CURRENT_LEVEL_Upgrade;
		// Setting both max and current health makes the fish spawn at full health.
		enemyBOObject.setEnemyMaxHealth(PIRHANA_FISH_HEALTH_UPGRADE[upgradeLevel]);
		enemyBOObject.setEnemyCurrentHealth(PIRHANA_FISH_HEALTH_UPGRADE[upgradeLevel]);
	}
}
