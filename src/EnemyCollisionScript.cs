/*
 * Handles a bullet hitting this enemy: the bullet is destroyed, the camera shake is set, the
 * selected gun's upgraded damage is taken from the health kept by EnemyBO, the sprite blinks and
 * the health bar is rescaled. When health reaches zero or less, the kill is counted in shared
 * Constant fields, the cash reward is added to the on-screen total, and a death sequence fades and
 * then destroys the parent object. The level complete panel appears when killCount equals the
 * spawner's totalEnemyInLevel. Each time the object is enabled, its collider stays off for one
 * second.
 */
using UnityEngine;
using System.Collections;

public class EnemyCollisionScript : MonoBehaviour {
	
	/// <summary>
	/// Step counter for blinkFish, reset to 0 only when a blink run ends; every blink started on
	/// this object shares it.
	/// </summary>
	float Count=0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Coroutine that keeps the 2D collider off for the given seconds and then turns it back on;
	/// OnEnable passes 1 second.
	/// </summary>
	public IEnumerator DisableColliderForTime(float time)
	{
		// turn the collider off
		gameObject.collider2D.enabled = false;
		// wait
		yield return new WaitForSeconds(time);
		// turn the collider back on
		gameObject.collider2D.enabled = true;
	}
	
	/// <summary>
	/// Only objects tagged Bullet have any effect; other triggers are ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.gameObject.tag.Equals("Bullet"))
			Destroy(collider.gameObject);
		
		if(collider.gameObject.tag.Equals("Bullet"))
		{
			Constant.bulletsHitCount ++;
			GameObject.Find("tk2dCamera").GetComponent<CameraShake>().Intensity = 0.1f;
			
			Invoke("showBlood",1.0f);
			
			int damageInHealth =  0;
			int currentFishHealth = 0;
			
			// Health is read here before damage and read again after the store, so the checks
			// below see the new value.
			currentFishHealth = gameObject.GetComponent<EnemyBO>().getEnemyCurrentHealth();
			damageInHealth  = getGunDamage();
			
			if(!gameObject.transform.audio.isPlaying)
				gameObject.transform.audio.Play();
			
			// Reduce Current Fish Health
			
			gameObject.GetComponent<EnemyBO>().setEnemyCurrentHealth(currentFishHealth-damageInHealth);
			
			animateFishOnHit();
			currentFishHealth = gameObject.GetComponent<EnemyBO>().getEnemyCurrentHealth();
			
			// Health of exactly 0 passes both checks, so the bar shrinks to 0 and the death path
			// also runs. Example: health 5 and damage 5 give 0. Negative health skips the bar
			// update, and showDeathAnim zeroes the bar instead.
			if(currentFishHealth >=0)
				decreaseHealth();
			
			if(currentFishHealth <= 0)
			{
				// Outside the second wave on level 1, each kill sets both spawn flags and counts
				// tutorial deaths, capped at 4.
				if(Constant.CURRENT_LEVEL == 1 && Constant.secondWaweSpawnedCount != 1)
				{
					Constant.isEnemyDied = true;
					Constant.isEnemySpawned = true;

					if (Constant.totalDiedEnemyInTutorial < 4)
					{
						Constant.totalDiedEnemyInTutorial ++;
					}

				}
				// In the second wave, the flags are set only on the second kill.
				if(Constant.secondWaweSpawnedCount == 1)
				{
					Constant.secondWaweKilledCount ++;
					if(Constant.secondWaweKilledCount == 2)
					{
						Constant.isEnemyDied = true;
						Constant.isEnemySpawned = true;
					}
				}
				
				// Turning the collider off keeps later bullets from triggering this path again
				// while the enemy fades.
				gameObject.transform.collider2D.enabled = false;
				
				int cashGainedIs =	getCashGained(gameObject.transform.parent.gameObject);

				PoolHandler.instance.getTextEffect(gameObject.transform.position, cashGainedIs.ToString());
				
				int cashEarned = 0;
			
				// The running total lives only as text; if it fails to parse, cashEarned stays 0.
				// Example: text "120" and reward 15 give "135".
				int.TryParse(GameObject.Find("cashEarnedValue").gameObject.GetComponent<TextMesh>().text, out cashEarned);
				cashGainedIs += cashEarned;
				
				GameObject.Find("cashEarnedValue").gameObject.GetComponent<TextMesh>().text = cashGainedIs.ToString();
				
				showDeathAnim();

				Constant.killCount ++;
				GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.setZombieCount();

				// Equality is used, so the panel opens on the kill that exactly matches the level
				// total.
				if(Constant.killCount == GameObject.Find("EnemySpawner").gameObject.GetComponent<EnemySpawnerScriptCSS>().totalEnemyInLevel)
				{
					GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelCompletePanel();
				}
			}
		}
	}
	
	public void showBlood() {
	}
	
	void showDeathAnim()
	{
		transform.FindChild("cuurentHealthBar").transform.localScale = new Vector3(0, 1, 1);
		
		if(transform.FindChild("arrow") != null)
		{
			transform.FindChild("arrow").gameObject.SetActive(false);
		}
		
		StartCoroutine(FadeOutSprited());
	}
	
	/// <summary>
	/// Shows the blast child, waits 0.1 s, enables the parent's fade script, sets this sprite's
	/// alpha to 0, waits 0.2 s, then destroys the whole parent.
	/// </summary>
	IEnumerator FadeOutSprited() {
		gameObject.transform.FindChild("blast").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		
		gameObject.transform.parent.GetComponent<FadeOutAllSprites>().enabled = true;
		
		Color pSprite = gameObject.transform.GetComponent<tk2dSprite>().color;
		pSprite.a = 0;
		gameObject.transform.GetComponent<tk2dSprite>().color = pSprite;
		
		yield return new WaitForSeconds(0.2f);
		
		Destroy(gameObject.transform.parent.gameObject);
	}
	
	public virtual void setEnemyStats() {
	}
	
	public void enemyDown() {
		// Only on exactly the third kill, HeroTank slides 100 units along local x over 1.5 s.
		if(Constant.killCount == 3)
		{
			Vector3 posBoat = GameObject.Find("HeroTank").transform.localPosition;
			
			iTween.MoveTo(GameObject.Find("HeroTank").gameObject, iTween.Hash(
				"x",(posBoat.x + 100),
				"time",1.5f,
				"easetype",iTween.EaseType.easeInOutBack,
				"looptype",iTween.LoopType.none,
				"islocal",true));
		}
	}
	
	void OnEnable()
	{
		StartCoroutine(DisableColliderForTime(1.0f));
	}

	public void decreaseHealth() {
		
		float currentPercentage = 0;
		
		// The casts avoid integer division. Example: 30 of 120 gives 0.25, used as the bar's x
		// scale.
		currentPercentage = (float)gameObject.GetComponent<EnemyBO>().getEnemyCurrentHealth()/(float)gameObject.GetComponent<EnemyBO>().getEnemyMaxHealth();

		transform.FindChild("cuurentHealthBar").transform.localScale = new Vector3(currentPercentage, 1, 1);
	}
	
	void animateFishOnHit()
	{
		StartCoroutine(blinkFish(gameObject));
	}

	void animateText(int currentH, int damageInHealth)
	{
	}

	/// <summary>
	/// Matches the parent's clone name against known prefab names; a name that matches none of them
	/// gives 0.
	/// </summary>
	public int getCashGained(GameObject obj)
	{
		int cashGained = 0;
		
		if(obj.name.Equals("SmallFish(Clone)"))
		{
			cashGained = obj.GetComponent<SmallFish>().cashGained;
		}
		
		if(obj.name.Equals("LargeFish(Clone)")) 
		{
			cashGained = obj.GetComponent<LargeFish>().cashGained;
		}
		
		if(obj.name.Equals("HelmetFish(Clone)")) 
		{
			cashGained = obj.GetComponent<HelmetFishScript>().cashGained;
		}
		
		if(obj.name.Equals("BigFish(Clone)")) 
		{
			cashGained = obj.GetComponent<BigFish>().cashGained;
			
		}
		
		if(obj.name.Equals("BigFishTNT(Clone)")) 
		{
			cashGained = obj.GetComponent<BigFishTNT>().cashGained;
			
		}
		if(obj.name.Equals("PirhanaFish(Clone)")) 
		{
			cashGained = obj.GetComponent<PirhanaFish>().cashGained;
		}

		if(obj.name.Equals("BigHelmetFish(Clone)")) 
		{
			cashGained = obj.GetComponent<BigHelmetFishScript>().cashGained;
		}
		
		return cashGained;
	}

	/// <summary>
	/// Reads the selected gun's attack upgrade level and turns it into damage; an unmatched gun
	/// name gives 0.
	/// </summary>
	public int getGunDamage()
	{
		int id = 0;
		int dmg = 0;

		if(Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString()))
		{
			id = PreferenceManager.getAttackUpgradeData(Constant.Gun.HarpoonGun);
			dmg = HarpoonGun.getAttackValue(id);
		}
		else if(Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString()))
		{
			id = PreferenceManager.getAttackUpgradeData(Constant.Gun.Pistol);
			dmg = PistolGun.getAttackValue(id);
		}
		else if(Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString()))
		{
			id = PreferenceManager.getAttackUpgradeData(Constant.Gun.ShotGun);
			dmg = ShotGun.getAttackValue(id);
		}
		else if(Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString()))
		{
			id = PreferenceManager.getAttackUpgradeData(Constant.Gun.SubMachineGun);
			dmg = SubMachineGun.getAttackValue(id);
		}
		else if(Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString()))
		{
			id = PreferenceManager.getAttackUpgradeData(Constant.Gun.AssaultRifle);
			dmg = AssaultRifle.getAttackValue(id);
		}

		return dmg;
	}
	
	/// <summary>
	/// Count 0 sets red and Count 1 sets white, 0.1 s apart; at 2 the loop ends. A null object
	/// skips the colouring but still counts.
	/// </summary>
	IEnumerator blinkFish(GameObject tileSprite) {
		// Do the coroutine stuff
		while(Count != (2) )
		{
			// Check For Null
			if(tileSprite!=null)
				tileSprite.GetComponent<tk2dSprite>().color = ((Count % 2) ==0 ) ? Color.red: Color.white;
			
			Count ++;
			yield return new WaitForSeconds(0.1f);
		}
		Count = 0;
	}
}
