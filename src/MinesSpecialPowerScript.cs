using System;
using UnityEngine;
using System.Collections;

public class MinesSpecialPowerScript : MonoBehaviour 
{
	public GameObject mineImage;

	public GameObject freezeDurations;

	public TextMesh TimeLeftText;

	public Transform[] postions;

	public Transform startPos;

	public int minesCount;

	private float specialPowersTime = -1;

	private int fishKillCountByMines;
	
	private Transform endPos;

	private GameObject[] enemyObj;

	private bool isPowerActive = true;

	private bool usingSpecialPower;

	public GameObject overlay;

	private void Start()
	{
		// The stored purchase flag is compared as the literal string "NO"; any other value leaves
		// the button enabled.
		if( (PreferenceManager.getPurchasedPowerItem( Constant.Powers.Mine )).Equals("NO") )
		{
					// Change the collider of the button if not purchased so that button click dont have any effect
					gameObject.transform.collider.enabled = false;

					 // Chage the color of the button to bit transparent so that user can understand that button is disabled
					 Color newcolor = transform.GetComponent<tk2dSprite>().color;
					 newcolor.r = 0.6f;
					 newcolor.g = 0.6f;
					 newcolor.b = 0.6f;
					 
					 transform.GetComponent<tk2dSprite>().color = newcolor;
					
		}
	}

	private void createMines()
	{
		AchievementController.UnlockAchievement( "CgkIkp3y95kKEAIQDw" );

		// postions needs at least minesCount entries; each mine i flies to postions[i] over one
		// second.
		for(int i =0;i<minesCount;i++)
		{
			// Integer Random.Range excludes its upper bound, so each offset is only -1 or 0 and
			// mines start from one of four spots around startPos.
			float randomX = UnityEngine.Random.Range(-1,1);
			float randomY = UnityEngine.Random.Range(-1,1);
			
			GameObject mines = (GameObject.Instantiate( mineImage, new Vector3(startPos.localPosition.x+randomX,startPos.localPosition.y+randomY,startPos.localPosition.z) ,Quaternion.identity )as GameObject );
			mines.SetActive(true);

			iTween.MoveTo(mines,new Vector3(postions[i].localPosition.x,postions[i].localPosition.y,postions[i].localPosition.z),1f);
			
		}
	}
	public void startMinePower()
	{
		StartCoroutine(showMines());

		createMines();
		// Resets the countdown to the same upgrade-based duration showMines already set.
		specialPowersTime = MineSpecialPower.getNumOfSecValue(PreferenceManager.getSpecialPowersUpgradeData( Constant.Powers.Mine ));
	}
	public void MinesButtonAction()
	{
			            if(isPowerActive)
			            {
			            	// Blocks re-triggering while the power runs; hideMines clears this
			            	// flag and re-enables the collider.
			            	isPowerActive = false;
    						gameObject.transform.collider.enabled = false;
				            startMinePower();
                        
			            }
	}
	public void stopMinePower()
	{
		StartCoroutine(hideMines());
	}
	IEnumerator showMines()
	{
		TimeLeftText.gameObject.SetActive(true);
		specialPowersTime = MineSpecialPower.getNumOfSecValue(PreferenceManager.getSpecialPowersUpgradeData( Constant.Powers.Mine ));

			// Turn on duration effect object i.e. Show the timer and countdown text
			freezeDurations.SetActive(true);
			tk2dSpriteAnimator freezeDuration = freezeDurations.GetComponent<tk2dSpriteAnimator>();

	  		tk2dSpriteAnimationClip currentPlayingClip = freezeDuration.GetClipByName("FreezeDuration");
	  		Debug.Log(freezeDuration.GetClipByName("FreezeDuration"));
	  		
	  		// The clip is copied so the retimed fps affects only this play, not the shared
	  		// FreezeDuration clip.
	  		tk2dSpriteAnimationClip myClip = new tk2dSpriteAnimationClip(currentPlayingClip);
	  		// Stretches eight frames across the power's duration: a 4 second power gives 2 fps, so
	  		// the clip ends as the countdown does. A zero duration divides by zero.
	  		myClip.fps = (8) / (specialPowersTime);
	  		 Debug.Log(myClip.fps);    // This will make the animation end after the duration of special power(i.e. slowmotion animation)
     		freezeDuration.Play(myClip);

   			freezeDuration.AnimationCompleted = HitCompleteDelegate;

		    yield return new WaitForSeconds(0.5f);
	}

	void HitCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip){
		// hide duration effect object.
		freezeDurations.SetActive(false);
	}


	IEnumerator hideMines()
	{
		TimeLeftText.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.0f);
		// Hides the template mine; the spawned copies are hidden through the "Mine" tag below.
		mineImage.gameObject.SetActive(false);
		
		isPowerActive = true;
		gameObject.transform.collider.enabled = true;
		
		GameObject[] mines = GameObject.FindGameObjectsWithTag("Mine");
			
			foreach( GameObject mine in mines )
			{
				mine.gameObject.SetActive(false);
			}
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
        // Only a child named "dummy" counts as a hit; the enemy's own components live on its
        // parent.
        if(collider.gameObject!=null && (collider.gameObject.name).Equals("dummy")) 
		{
			// Remove collider of mother enemy
			collider.gameObject.transform.parent.transform.collider2D.enabled = false;
		
			    
                Constant.killCount++;
                fishKillCountByMines++;

                if( fishKillCountByMines >= 100 )
                {
                    AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQEA");
                }

			// Disable iTween movement
			collider.gameObject.transform.parent.gameObject.GetComponent<iTween>().enabled = false;

			// Update score to the in-game hud
			GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.setZombieCount();

			// Play death anim
			showDeathAnim(collider.gameObject);

			// The level completes only when the kill count exactly equals the level's enemy total.
			if(Constant.killCount == GameObject.Find("EnemySpawner").gameObject.GetComponent<EnemySpawnerScriptCSS>().totalEnemyInLevel)
			{
				// Call level complete panel
				GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.showLevelCompletePanel();
			}

			
				// We do the fade out animation using this code 
			Color newcolor = transform.gameObject.transform.GetComponent<tk2dSprite>().color;
			newcolor.a = 0f;

			transform.gameObject.transform.GetComponent<tk2dSprite>().color = newcolor;


			transform.gameObject.transform.FindChild("MineAnim").gameObject.SetActive(true);

			// Play mine blast anim
			tk2dSpriteAnimator catDieThud = transform.gameObject.transform.FindChild("MineAnim").gameObject.GetComponent<tk2dSpriteAnimator>();
			catDieThud.Play();
			catDieThud.AnimationCompleted = BlastAnimCompleteDelegates;
		//-----------Cash gain section--------------------------------------------------
		
			int cashForEachFish = getCashGained(collider.gameObject.transform.parent.gameObject);
			
			int currentCashGained = 0;
				
			// If the HUD text is not a number, TryParse leaves zero and the running total restarts
			// from this kill.
			Int32.TryParse(GameObject.Find("cashEarnedValue").gameObject.GetComponent<TextMesh>().text, out currentCashGained );
				
			cashForEachFish = cashForEachFish + currentCashGained;
			 
			// Increase the cash count on special power panel which is displayed at the end after completion of level
			GameObject.Find("cashEarnedValue").gameObject.GetComponent<TextMesh>().text = cashForEachFish.ToString();
		
		}
		
		
		
		
		
	}// on trigger enter ends here

	/// <summary>
	/// Matches spawned clone names exactly; any other enemy type earns zero cash.
	/// </summary>
	public int getCashGained( GameObject obj )
	{
		int cashForEachFish = 0;

		// If-Else block which is used to get cash for corresponding fish

		if( (obj.name).Equals("SmallFish(Clone)") )
		{
					
		  	cashForEachFish = ( obj.GetComponent<SmallFish>().cashGained );
		}

        if( (obj.name).Equals("LargeFish(Clone)") )
		{
		  	cashForEachFish = ( obj.GetComponent<LargeFish>().cashGained);
		}

		if( (obj.name).Equals("HelmetFish(Clone)") )
		{
		  	cashForEachFish = ( obj.GetComponent<HelmetFishScript>().cashGained );
		}

		return cashForEachFish;
	}

	void BlastAnimCompleteDelegates(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
		// Removes this mine once its blast animation finishes, so each mine kills at most one
		// enemy.
		Destroy(transform.gameObject);
    }
	void showDeathAnim( GameObject gameobj )
{
   	// Reduce health bar to zero manually on death (no one wants more protein foods)
   	gameobj.transform.FindChild("cuurentHealthBar").transform.localScale = new Vector3(0,1,1);

   	StartCoroutine(FadeOutSprited(gameobj));

	}
	/// <summary>
	/// The parent enemy is destroyed about 1.15 seconds after the hit: 0.15 for the blast, then 1
	/// for the fade.
	/// </summary>
	IEnumerator FadeOutSprited( GameObject gameobj )
{
	gameobj.transform.FindChild("blast").gameObject.SetActive(true);
	 // Wait for death animation to complete
   	yield return new WaitForSeconds(0.15f);

   	// We do the fade out animation using this code 
   	Color newcolor = gameobj.transform.GetComponent<tk2dSprite>().color;
   	newcolor.a = 0f;

   	gameobj.transform.GetComponent<tk2dSprite>().color = newcolor;

   	// Hands the fade of the enemy's other sprites to FadeOutAllSprites before the parent is
   	// destroyed.
   	gameobj.transform.parent.GetComponent<FadeOutAllSprites>().enabled= true;
    

   	// Wait for fade in/fade out to complete then destroy the parent object.
   	yield return new WaitForSeconds(1f);

   	Destroy(gameobj.transform.parent.gameObject);
}
	IEnumerator startMinesMovement()
	{
		yield return new WaitForSeconds(1f);
			
			mineImage.transform.localPosition = startPos.localPosition;

			iTween.MoveTo(mineImage,new Vector3(endPos.localPosition.x,endPos.localPosition.y,endPos.localPosition.z),100f);
	}

	private void Update()
	{
		// -1 means idle; any other value is the seconds left in a running power.
		if (specialPowersTime >= 0) {

            // Seconds is the whole-second part, so 4.7 seconds left shows "4".
            TimeSpan time = TimeSpan.FromSeconds (specialPowersTime);

            // Write Special power duration on countdown text
            TimeLeftText.text = time.Seconds.ToString();
            
            // Decrease special power duration time every second
            specialPowersTime -= Time.deltaTime;
        } else if (specialPowersTime < 0 && specialPowersTime != -1) {
            specialPowersTime = -1;
            stopMinePower();
        }
	}
}
