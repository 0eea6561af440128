/*
 * Handles enemy trigger colliders touching the player, but only while no shield is active and the
 * collider has a parent. For an ordinary enemy it plays a hit sound, shakes the camera, freezes
 * the parent's tween, knocks the collider back and forth, and subtracts damage. A TNTFish collider
 * also counts as a kill, explodes and is destroyed. Player health is stored in PreferenceManager
 * and mirrored to a text mesh and to a health bar scaled as health/100. When health reaches zero,
 * the level-fail panel is shown and the player's collider is disabled so no further hits register.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollisionScript : MonoBehaviour {

	public tk2dTextMesh playerHealth;
	private bool isSoldierMounted = false;
	float playerCurrentHealth = 0;
	void Start () {
	
	}
	
	void Update () {

			// Keeps the 2D body awake every frame so its trigger contacts keep being checked.
			gameObject.rigidbody2D.WakeUp ();
	}

	void OnTriggerEnter2D(Collider2D collider) {
		// The parent null check protects the parent tag and name reads below.
		if(!Constant.isPlayerUsingSheild && collider.gameObject.transform.parent != null) {
			if(!gameObject.transform.audio.isPlaying) {
				gameObject.transform.audio.Play();
			}

			if (collider.gameObject.transform.parent.tag.Equals ("enemy")  && (collider.tag != "TNTFish")) {
				GameObject.Find("tk2dCamera").GetComponent<CameraShake>().Intensity= 0.09f;
				// Freezing the parent's tween stops its approach. The collider is then pushed 0.5
				// units left and ping-pongs 5 units along local x every 0.34 s.
				if (collider.gameObject.transform.parent.GetComponent<iTween> () != null)
					collider.gameObject.transform.parent.GetComponent<iTween> ().enabled = false;
				collider.gameObject.transform.position = new Vector3(collider.transform.position.x - 0.5f,collider.transform.position.y,collider.transform.position.z);
				iTween.MoveTo (collider.gameObject,iTween.Hash("x",collider.gameObject.transform.localPosition.x + 5f, "looptype", iTween.LoopType.pingPong,
				                                      "islocal", true, "easetype", iTween.EaseType.linear, "time",0.34f));

				float currentHealth = PreferenceManager.getPlayerHealth();
				// Damage is looked up from the parent object's name through getAttackAmount.
				currentHealth -= getAttackAmount(collider.gameObject.transform.parent.gameObject);
				PoolHandler.instance.getTextEffect(transform.position, (-getAttackAmount(collider.gameObject.transform.parent.gameObject)).ToString());
				// Death is handled only after tutorial 1 has played. Before that, health may go
				// negative, and the else branch saves and shows it while leaving the bar
				// unchanged.
				if(currentHealth <= 0 && PreferenceManager.getHasTutorialPlayed(1))
				{
					PreferenceManager.setPlayerHealth (currentHealth);
					GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
					gameObject.collider2D.enabled = false;
				}
				else{
					playerHealth.text = "" + currentHealth;
					PreferenceManager.setPlayerHealth (currentHealth);
					playerHealth.Commit();
					if( GameObject.Find("remainingHealthBar") != null && currentHealth > 0)
						GameObject.Find("remainingHealthBar").transform.localScale = new Vector3(currentHealth/100,1,1);
				}
			}
			// The branch above excludes TNTFish, so at most one of the two branches runs for a
			// given contact.
			if(collider.tag == "TNTFish") {
				GameObject.Find("tk2dCamera").GetComponent<CameraShake>().Intensity= 0.15f;
				collider.transform.collider2D.enabled = false;
				StartCoroutine(FadeOutSprited(collider.gameObject));
				Constant.killCount ++;
				GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.setZombieCount();
				// The level completes when the kill count exactly equals the spawner's total.
				if(Constant.killCount == GameObject.Find("EnemySpawner").gameObject.GetComponent<EnemySpawnerScriptCSS>().totalEnemyInLevel)
				{
					GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelCompletePanel();			
				}
				float currentHealth = PreferenceManager.getPlayerHealth();
				// Names that have no case in getAttackAmount deal 0 damage.
				currentHealth -= getAttackAmount(collider.gameObject.transform.parent.gameObject);
				PoolHandler.instance.getTextEffect(transform.position, (-getAttackAmount(collider.gameObject.transform.parent.gameObject)).ToString());
				playerHealth.text = "" + currentHealth;
				PreferenceManager.setPlayerHealth (currentHealth);
				playerHealth.Commit();
				// Unlike the ordinary-enemy branch, this path has no tutorial check: health at or
				// below 0 empties the bar and fails the level.
				if( GameObject.Find("remainingHealthBar") != null &&  currentHealth > 0)
					GameObject.Find("remainingHealthBar").transform.localScale = new Vector3(currentHealth/100,1,1);
				else if(currentHealth <= 0)
				{
					if( GameObject.Find("remainingHealthBar") != null)
						GameObject.Find("remainingHealthBar").transform.localScale = new Vector3(0,1,1);
					GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelFailPanel();
					gameObject.collider2D.enabled = false;
				}
			}
		}
	
	
	}

	/// <summary>
	/// Shows the explosion child. After 0.1 s it enables the parent's fade and hides this sprite,
	/// and after another 0.4 s it destroys the whole parent. The second null check covers the
	/// object being destroyed during the waits.
	/// </summary>
	IEnumerator FadeOutSprited (GameObject obj) {
		if(obj != null) {
			obj.transform.FindChild("explodeAnim").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			obj.transform.parent.GetComponent<FadeOutAllSprites>().enabled = true;
			Color temp  = obj.transform.GetComponent<tk2dSprite>().color;
			temp.a = 0;
			obj.transform.GetComponent<tk2dSprite>().color = temp;
			yield return new WaitForSeconds(0.4f);
			if(obj != null) {
			Destroy(obj.transform.parent.gameObject);
		}
		}
	}

	/// <summary>
	/// Matches the exact "(Clone)" names of spawned instances. Any unmatched name returns 0.
	/// </summary>
	private float getAttackAmount(GameObject obj) {
		float attack = 0;
		if(obj.name.Equals("SmallFish(Clone)")) {
			attack = obj.GetComponent<SmallFish>().attack;
		}
		if(obj.name.Equals("LargeFish(Clone)")) {
			attack = obj.GetComponent<LargeFish>().attack;
		}
		if(obj.name.Equals("HelmetFish(Clone)")) {
			attack = obj.GetComponent<HelmetFishScript>().attack;
		}
		if(obj.name.Equals("BigFish(Clone)")) {
			attack = obj.GetComponent<BigFish>().attack;
		}
		if(obj.name.Equals("BigFishTNT(Clone)")) {
			attack = obj.GetComponent<BigFishTNT>().attack;
		}
		if(obj.name.Equals("PirhanaFish(Clone)")) {
			attack = obj.GetComponent<PirhanaFish>().attack;
		}
		if(obj.name.Equals("BigHelmetFish(Clone)")) {
			attack = obj.GetComponent<BigHelmetFishScript>().attack;
		}
		return attack;
	}
}
