/*
 * Drives the shield button and its timed effect. Start clears the global shield flag and, if the
 * shield is not purchased, disables the button and greys it out. Pressing the button starts the
 * power once and sets Constant.isPlayerUsingSheild, which PlayerCollisionScript checks before
 * applying hits. Update counts specialPowersTime down each frame and calls stopShieldPower when it
 * drops below zero. stopShieldPower hides the shield, moves enemies that have a "dummy" child back
 * 5 units, and re-enables the button.
 */
using UnityEngine;
using System.Collections;

public class ShieldSpecialPowerScript : MonoBehaviour {

	public GameObject shieldImage;
	public GameObject freezeDurations;
	GameObject[] enemyObj;
	bool usingSpecialPower = false;
	public GameObject overlay;
	public TextMesh TimeLeftText;
	/// <summary>
	/// -1 means idle. Any value of 0 or more is the number of seconds left.
	/// </summary>
	float specialPowersTime = -1;
	/// <summary>
	/// Prevents a second activation until stopShieldPower resets it.
	/// </summary>
	bool isPowerActive = true;
	// Use this for initialization
	void Start () {
		Constant.isPlayerUsingSheild = false;
		if(PreferenceManager.getPurchasedPowerItem(Constant.Powers.Shield).Equals("NO")) {

			transform.gameObject.collider.enabled = false;
			Color temp = transform.GetComponent<tk2dSprite>().color;
			temp.r = 0.6f;
			temp.g = 0.6f;
			temp.b = 0.6f;
			transform.GetComponent<tk2dSprite>().color = temp;
		}
		
	}
	
	public void startShieldPower() {
		specialPowersTime = ShieldSpecialPower.getNumOfSecValue(PreferenceManager.getSpecialPowersUpgradeData(Constant.Powers.Shield));
		// The count is capped at 25, so the achievement unlock below is called again on every use
		// once the cap is reached.
		if(PreferenceManager.getShieldCount() < 25)
			PreferenceManager.setShieldCount(PreferenceManager.getShieldCount()+1);
		if (PreferenceManager.getShieldCount() == 25)
			AchievementController.UnlockAchievement("ACHIEVEMENT_ID_SHIELD_25");
		StartCoroutine(showShieldImage());
		Constant.isPlayerUsingSheild = true;
	
	}

	public void ShieldButtonAction() {
	
		if(isPowerActive) {
			isPowerActive = false;
			transform.collider.enabled = false;
			startShieldPower();
		}
		
	}
	public void stopShieldPower() {
		StartCoroutine(hideShieldImage());
		if(GameObject.FindGameObjectWithTag("enemy") != null) {
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
			foreach (GameObject tempObj in  enemies)
			{
				if(tempObj.transform.FindChild("dummy") != null) {
					// Moves each enemy to 5 units below its local x over 15 seconds.
					iTween.MoveTo (tempObj,new Vector3(tempObj.transform.localPosition.x - 5,tempObj.transform.localPosition.y,tempObj.transform.localPosition.z),15);
				}
			}
		}
		Constant.isPlayerUsingSheild = false;
		isPowerActive = true;
		transform.collider.enabled = true;

	}

	IEnumerator showShieldImage() {
		AchievementController.UnlockAchievement("ACHIEVEMENT_ID_SHIELD_FIRST");
		TimeLeftText.gameObject.SetActive(true);
		iTween.ScaleTo (shieldImage,new Vector3(1,1,1),0.5f);
		specialPowersTime = ShieldSpecialPower.getNumOfSecValue (PreferenceManager.getSpecialPowersUpgradeData (Constant.Powers.Shield));
		freezeDurations.SetActive(true);
		tk2dSpriteAnimator freezeDuration = freezeDurations.GetComponent<tk2dSpriteAnimator>();
		tk2dSpriteAnimationClip currentPlayingClip = freezeDuration.GetClipByName("FreezeDuration");
		Debug.Log (freezeDuration.GetClipByName("FreezeDuration"));

		tk2dSpriteAnimationClip myClip = new tk2dSpriteAnimationClip(currentPlayingClip);
		// The frame rate spreads eight frames across the shield duration. For example, 5 s gives
		// 1.6 fps.
		myClip.fps = 8/specialPowersTime;
		freezeDuration.Play (myClip);
		// Hides the duration animation once the clip finishes.
		freezeDuration.AnimationCompleted = HitCompleteDelegate;
		yield return new WaitForSeconds(0.1f);


	}
	void HitCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip){

		freezeDurations.SetActive(false);
	}

	IEnumerator hideShieldImage() {
		TimeLeftText.gameObject.SetActive(false);
		// The shield shrinks over 0.5 s and is deactivated after a matching wait.
		iTween.ScaleTo (shieldImage,new Vector3(0.01f,0.01f,1f),0.5f);
		yield return new WaitForSeconds(0.5f);
		shieldImage.gameObject.SetActive(false);
	
	}

	void OnTriggerEnter2D(Collider2D collider) {

		if(collider.gameObject != null && collider.gameObject.name.Equals ("dummy")) {
			Debug.Log (collider.gameObject.name);
			// Freezes the enemy's approach tween and bounces its dummy child 3 units along local x
			// every 2 s.
			collider.gameObject.transform.parent.GetComponent<iTween> ().enabled = false;
			iTween.MoveTo(collider.gameObject,iTween.Hash("x",collider.gameObject.transform.localPosition.x + 3, "looptype", iTween.LoopType.pingPong,
			                                              "islocal", true, "easetype", iTween.EaseType.linear, "time", 2f));
		}
		
	}
	void Update() {
		if (specialPowersTime >=0) {
			System.TimeSpan t = System.TimeSpan.FromSeconds (specialPowersTime);
			// The shield is re-activated every frame while time remains, because hideShieldImage
			// deactivates it.
			shieldImage.gameObject.SetActive (true);
			// Shows only whole seconds. For example, 4.7 s left shows 4.
			TimeLeftText.text = t.Seconds.ToString ();
			specialPowersTime -= Time.deltaTime;
		} else if (specialPowersTime < 0 && specialPowersTime != -1) {
			specialPowersTime = -1;
			stopShieldPower();
		}
	}
}
