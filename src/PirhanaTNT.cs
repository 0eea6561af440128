/*
 * On Start, finds the "Hero" target and loads health for the current upgrade level. It then
 * launches a linear 11-second tween to a point 1.3 units right of where the hero is at that
 * moment, keeping its own z, and turns to the hero's angle.
 */
using UnityEngine;

public class PirhanaTNT : EnemyCollisionScript
{	
	
	public tk2dTextMesh health;
	public GameObject blast;
	Vector3 driverPos;
	Quaternion driverRotation;
	GameObject destination;
	
	public int movingOffset = 5;
	public int unlockLevel = 1;
	public int cashGained = 500;
	/// <summary>
	/// Indexed by Constant.CURRENT_LEVEL_Upgrade, so only levels 0–9 are valid.
	/// </summary>
	private int[] PIRHANA_TNT_FISH_HEALTH_UPGRADE = {450,300,3800,450,510,600,100,100,100,100};
	
	void Start () {
		
		destination = GameObject.FindGameObjectWithTag ("Hero");
		setEnemyStats();
		// The destination is captured once, so the fish does not follow the hero if it moves
		// later.
		iTween.MoveTo (this.gameObject, iTween.Hash("position",new Vector3(destination.transform.position.x+1.3f, destination.transform.position.y,gameObject.transform.position.z),  "time", 11f,"easetype", iTween.EaseType.linear));
		// The angle is measured from the spawn position, before the tween has moved the fish.
		transform.eulerAngles = new Vector3(0, 0, getAngel());
	}
		
	private float getAngel()
	{
		float angle = Mathf.Atan2 (this.transform.position.y - destination.transform.position.y , this.transform.position.x -  destination.transform.position.x) * 180 / Mathf.PI;
		return angle;	
	}

	public override void setEnemyStats()
	{
		EnemyBO enemyBOObject = GetComponent<EnemyBO>();
		int upgradeLevel = Constant.CURRENT_LEVEL_Upgrade;
		enemyBOObject.setEnemyMaxHealth(PIRHANA_TNT_FISH_HEALTH_UPGRADE[upgradeLevel]);
		enemyBOObject.setEnemyCurrentHealth(PIRHANA_TNT_FISH_HEALTH_UPGRADE[upgradeLevel]);
	}
}
