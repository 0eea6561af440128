/*
 * Handles touch aiming and firing for the player's gun. A touch start slides the fire button out,
 * aims and starts the Fire coroutine; touches are ignored while paused or when they land on
 * tutorial, button or fire-button objects. Fire shoots at the Pistol component's rate while
 * isTriggerOn stays true, and touch end clears that flag and slides the button back. When the clip
 * runs out, refillBulletsRoutine waits a reload time looked up from the selected gun's upgrade
 * level, then resets the clip. The gun is chosen by matching Constant.selectedGunName against
 * Constant.Gun names.
 */
using UnityEngine;
using System.Collections;
using System;

public class PlayerControlScript : TouchHandler
{
    /// <summary>
    /// Found in Start by the GameRoot tag; checkLevelFail and onLevelFail read isLevelComplete from
    /// it.
    /// </summary>
    GameplayScript GPScript;
    /// <summary>
    /// Only onTankDestroyed adds to this score, and each change is copied into Constant.totalScore.
    /// </summary>
    int totalScore = 0;
    const float LVLFAIL_DELAY = 3;

    const float HUNTER_START_DELAY = 1;
    
    [SerializeField] GameObject bulletsRefillButton;

    GameObject touchedGameObjects;
    private HUDScript mHud;
    GameObject hangingThread;
    GameObject lowerHand;
   
   
    GameObject gunInHand;



	public bool isbtnScaling;
	public Constant.Guns gunType;
	public Constant.Gun newGunType;
    public GameObject fireButton;
    private Vector3 fireButtonStartPos;
    public tk2dSpriteAnimator blink;

    private bool isTriggerOn = false;
    GameObject tempHunter;
    /// <summary>
    /// Laser offsets, one row per gun: the row index is (int)gunType, column 0 is x and column 1 is
    /// y. A gunType value outside 0–4 throws when setLaserePosition indexes this array.
    /// </summary>
    public float[,] posArry = new float[,]{
        {62.43809F,10.31807F},
        {62.43809F,10.31807F},
        {56.38856F,11.83043F},
        {81.34285F,2.756252F},
        {117.6F,10.1F}
    };
    
    void Start()
    {
		// Runs first, so maxBullets holds the starting clip size before any shot is fired.
		setGunBullets();
        hangingThread = GameObject.Find("hangingThread").gameObject;
       
     
        gunInHand = GameObject.Find("hands").gameObject;
        lowerHand = GameObject.Find("handss").gameObject;

        if (fireButton == null)
        {
            fireButton = GameObject.FindGameObjectWithTag("FireButton");
        }
        // The saved start position is the base of the fire button's slide: out to x+200 when a
        // touch starts, back to x when it ends.
        fireButtonStartPos = fireButton.transform.localPosition;
        
        Constant.Current_Scene = Constant.Scenes.Gameplay;
		cam = GameObject.FindGameObjectWithTag("MainCamera").gameObject.camera;

        // Multi-touch is turned off so a single finger drives both aim and fire.
        Input.multiTouchEnabled = false;
        GPScript = GameObject.FindGameObjectWithTag("GameRoot").gameObject.GetComponent<GameplayScript>();
        mHud = GameObject.FindGameObjectWithTag("HUD").gameObject.GetComponent<HUDScript>();

		mHud.updateHudText ();
    }

	void setGunSprite () {
		// Each listed gun sets a fixed sprite id on the object tagged FireGun; any other gun keeps
		// the current sprite. The laser position is updated in every case.
		switch (gunType) {
			
		case Constant.Guns.KnifeGun : 
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(32);
			break;
		case Constant.Guns.Pistol : 
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(33);
			break;
		case Constant.Guns.Gernade : 
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(33);
			break;
		case Constant.Guns.BubbleGun : 
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(28);
			break;
		case Constant.Guns.ShotGun : 
			GameObject.FindGameObjectWithTag("FireGun").GetComponent<tk2dSprite>().SetSprite(31);
			break;

		default :
			break;

		}
		setLaserePosition();
		
	}
	
	//This method is called when tank is destroyed
	public void onTankDestroyed(string objectName)
	{
		// Each tank adds 750, so a third tank takes the score from 1500 to 2250, written to both
		// Constant.totalScore and GameplayData.Score.
		totalScore += 750;
		Constant.totalScore = Constant.GameplayData.Score = totalScore;
		mHud.updateHudText();
		
	}
		

	void Update()
	{

	}
	



	protected override void OnTouchStart(Vector3 tapPosition, ScreenTouchType touchType)
	{
        if (Constant.isGamePaused)
        {
            return;
        }
        
        // Touches on the tutorial overlay, buttons or the fire button are left to those objects
        // and neither aim nor fire.
        touchedGameObjects = GetTouchedGameObj(tapPosition);
        if (touchedGameObjects != null)
        {
            if (UtilMethods.checkTag(touchedGameObjects, "TutorialOverlay") || UtilMethods.checkTag(touchedGameObjects, "Button") || UtilMethods.checkTag(touchedGameObjects, "FireButton"))
            {
                return;
            }
        }
        iTween.MoveTo(fireButton, iTween.Hash(
            "x", (fireButtonStartPos.x + 200),
            "islocal", true,
            "easetype", iTween.EaseType.linear,
            "time", 0.1f
            ));

        setTopRotation();
        // The flag must be set before the coroutine starts, since Fire's loop exits at once when
        // it is false.
        isTriggerOn = true;
		// Each touch start begins a new Fire coroutine; the shared lastFireTime still limits how
		// often shots go out.
		StartCoroutine (Fire());
	}

	protected override void OnTouchMoved(Vector3 tapPosition, Vector3 deltaMove, float duration, TouchHandler.ScreenTouchType touchType)
	{
        if (Constant.isGamePaused)
        {
            return;
        }

        touchedGameObjects = GetTouchedGameObj(tapPosition);
        if (touchedGameObjects != null && UtilMethods.checkTag(touchedGameObjects, "Button"))
        {
            return;
        }

        setTopRotation();
            
        
    }





    protected override void OnTouchEnd(Vector3 tapPosition, float duration, TouchHandler.ScreenTouchType touchType)
    {
        // Cleared before the pause check, so the trigger is released even if the game was paused
        // mid-touch.
        isTriggerOn = false;
        
        if (Constant.isGamePaused)
        {  
            
            return;
        }
        
        touchedGameObjects = GetTouchedGameObj(tapPosition);
        if (touchedGameObjects != null && UtilMethods.checkTag(touchedGameObjects , "Button"))
        {
            
            return;
        }
        iTween.MoveTo(fireButton, iTween.Hash(
            "x", (fireButtonStartPos.x ),
            "islocal", true,
            "easetype", iTween.EaseType.linear,
            "time", 0.1f
            ));
        
    }

    
   
    private void setTopRotation()
    {
        // Compares the touch's world x with the parent's x. On the right, the parent keeps no
        // rotation. On the left, it is flipped 180° about y and the angle is negated, so the gun
        // still points at the touch.
        if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > transform.parent.position.x)
        {
			transform.parent.localRotation = Quaternion.Euler(0, 0, 0f);
			float newAngle = UtilMethods.getAngle(Camera.main.ScreenToWorldPoint(Input.mousePosition), transform.position);
			float degFloat = (Mathf.Rad2Deg * newAngle);
			// Subtracting 5 degrees tilts the aim slightly below the pointer direction.
			transform.localRotation = Quaternion.Euler(0, 0, (degFloat - 5));//lessening firing line angle
			// The hanging thread and gun swap z offsets between facings: 1.5/-0.35 when facing
			// right, -0.5/0.35 when facing left.
			hangingThread.transform.localPosition = new Vector3(hangingThread.transform.localPosition.x, hangingThread.transform.localPosition.y, 1.5f);
			gunInHand.transform.localPosition = new Vector3(gunInHand.transform.localPosition.x, gunInHand.transform.localPosition.y, -0.35f);
        }
        else
        {
			transform.parent.localRotation = Quaternion.Euler(0, 180f, 0f);
			float newAngle = UtilMethods.getAngle(transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition));
			float degFloat = (Mathf.Rad2Deg * newAngle) * -1;
			transform.localRotation = Quaternion.Euler(0, 0, (degFloat - 5));//lessening firing line angle

			hangingThread.transform.localPosition = new Vector3(hangingThread.transform.localPosition.x, hangingThread.transform.localPosition.y, -0.5f);
			gunInHand.transform.localPosition = new Vector3(gunInHand.transform.localPosition.x, gunInHand.transform.localPosition.y, 0.35f);
        }
    }
	
	public void setLaserePosition () {
		// Keeps the laser's z and takes x and y from the gun's posArry row; row 4 gives (117.6,
		// 10.1).
		transform.FindChild ("2RedLight").localPosition = new Vector3(posArry[(int)gunType,0],posArry[(int)gunType,1],transform.FindChild ("2RedLight").localPosition.z);
	}
	
    

    private void onFireComplete()
    {
        // Called when the recoil tween completes, so the next shot can start a new recoil.
        firing = false;
    }
    bool firing = false;
	/// <summary>
	/// Starting at MinValue lets the first shot pass the rate check at once.
	/// </summary>
	private System.DateTime lastFireTime = System.DateTime.MinValue;
	TimeSpan delta;
    private IEnumerator Fire()
    {
		while(isTriggerOn){
		DateTime now = DateTime.Now;
		TimeSpan delta = now.Subtract(lastFireTime);
	     // A shot needs at least getRateOfFire seconds since the last one; with a rate of 0.25 and
	     // a shot 0.1 s ago, this pass skips firing.
	     if (delta.TotalSeconds >= (GetComponent<Pistol>().getRateOfFire())){
		   lastFireTime = DateTime.Now;
		   // Only Constant.Guns.Pistol fires here; any other gunType loops without shooting.
		   switch(gunType) {
		
		     case Constant.Guns.Pistol : 
		      if(GetComponent<Pistol>().maxBullets > (GetComponent<Pistol>().counterBullet)) {
				
				//camera shaking
		     	   GameObject.Find("tk2dCamera").GetComponent<CameraShake>().Intensity = 0.1f;
				   // The firing flag allows one recoil tween at a time. The hand moves 8 left and
				   // back, repeated twice, each leg lasting a tenth of the fire interval.
				   if(!firing)
				   {
					//gun recoil
					LeanTween.moveLocalX(gunInHand, gunInHand.transform.localPosition.x - 8, GetComponent<Pistol>().getRateOfFire() / 10f).setLoopPingPong().setRepeat(2).setOnComplete(onFireComplete);
					firing = true;
				   }
				
				if (GameObject.Find("SoundManager") != null)
				{
					GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
					
				}
				GetComponent<Pistol>().FireBullet();
			    
				   // When the shot just fired brings the gap between maxBullets and counterBullet
				   // to zero, reload starts at once rather than on the next trigger pull.
				   if (GetComponent<Pistol>().maxBullets - GetComponent<Pistol>().counterBullet ==0){
					   StartCoroutine(refillBulletsRoutine());
				   }
				} else {//out of bullet
					
				   // Holding the trigger on an empty clip keeps asking for a reload; the
				   // isFirstTime lock makes these repeat calls do nothing while one reload is
				   // running.
				   StartCoroutine(refillBulletsRoutine());	
			    }
		     break;
		}

	   }
	// Each pass of the loop waits one fire interval, whether or not a shot went out.
	yield return new WaitForSeconds(GetComponent<Pistol>().getRateOfFire());
	}
	// Once the trigger is released in the level-1 tutorial that has not yet been played, the
	// tutorial moves to step 2.
	if(GameObject.FindGameObjectWithTag("TutorialHandler") != null && PreferenceManager.getHasTutorialPlayed(1) == false && GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().level==1){
       GameObject.FindGameObjectWithTag("TutorialHandler").GetComponent<TutorialHandler>().moveNext(2);
    }
}
    
    
    private void setRecoilForEachGun()
    {
        LeanTween.moveX(gameObject, transform.position.x - 0.3f, 0.1f).setLoopPingPong().setRepeat(2).setOnComplete(onFireComplete);
    }

    public void checkLevelFail()
    {
	    if(GPScript.isLevelComplete) {
        	return;
   		 }
        // The invoke is cancelled only when no object tagged Bullet is left while enemies remain.
        GameObject[] visibleBullets = GameObject.FindGameObjectsWithTag("Bullet");
        if (visibleBullets.Length == 0)
        {
            print("no bullets");
            if (GPScript.getTotalEnemies() != 0)
            {
                CancelInvoke("checkLevelFail");
            }


        }
        

    }
    public void ignoreCollision(GameObject[] bullets)
    {
        // Pairs every bullet with every other one, skipping itself by comparing colliders; n
        // bullets make n*(n-1) calls, so each pair is handled twice.
        foreach (GameObject thisBullet in bullets)
        {
            foreach (GameObject thatBullet in bullets)
            {
                 if (thisBullet.collider != thatBullet.collider)
                {

                    Physics.IgnoreCollision(thatBullet.collider, thisBullet.collider);
                }
            }

        }
    }

    public void onLevelFail()
    {
        if (!GPScript.isLevelComplete)
        {
            Debug.Log("Level failed !!");
        }

    }
    private void OnDestroy()
    {
    }
    public void fireSubGun(GameObject gun)
    {
		// Inactive sub-guns are skipped.
		if (gun.activeSelf) {
            gun.GetComponent<SubFireScript>().Fire();
        }
    }

    public void setSubGunRotation()
    {
       

    }
    public void setBulletsAndScore(int pBullets, int pScore)
    {
        
    }
    public void startHunterScale()
    {
        // isbtnScaling lets the pulse start only once; after that, the oncomplete callbacks keep
        // it going.
        if (!isbtnScaling)
        {
            isbtnScaling = true;
            startScaleUp();
        }
    }
    public void startScaleUp()
    {       
       
        Hashtable hashtable = new Hashtable();
        Vector3 scale = new Vector3(1.2f, 1.2f, 1);
        // The pulse grows to 1.2 normally, but to 1 once bullets have been refilled, which
        // flattens it.
        if (Constant.isBulletsRefilled)
        {
            scale = new Vector3(1, 1, 1);
        }
        hashtable.Add("scale", scale);
        hashtable.Add("time", 0.3f);
        // iTween sends the oncomplete message to bulletsRefillButton, so the named method must be
        // on a script attached to that object.
        hashtable.Add("oncompletetarget", bulletsRefillButton);

        
        hashtable.Add("oncomplete", "onScaleUpComplete");
        hashtable.Add("islocal", true);
        iTween.ScaleTo(bulletsRefillButton, hashtable);
    }
    public void startScaleDown()
    {
        if (bulletsRefillButton != null)
        {
            Hashtable hashtable = new Hashtable();
            Vector3 scale = new Vector3(1, 1, 1);
            hashtable.Add("scale", scale);
            hashtable.Add("time", 0.2f);
            hashtable.Add("oncompletetarget", bulletsRefillButton);

            hashtable.Add("oncomplete", "onScaleDownComplete");
            hashtable.Add("islocal", true);
            iTween.ScaleTo(bulletsRefillButton, hashtable);
        }
    }
    void onScaleUpComplete()
    {

        // Scale-up and scale-down completions start each other, forming an endless pulse.
        startScaleDown();
    }
    void onScaleDownComplete()
    {
     
        startScaleUp();
    }

	/// <summary>
	/// Acts as the reload lock: false while a reload runs, true again once it finishes.
	/// </summary>
	bool isFirstTime = true;

	private IEnumerator refillBulletsRoutine() {

		int currentBulletLevel = 0;
		double reloadTime = 0;
		if (isFirstTime) {
			isFirstTime  = false;
			// A selectedGunName matching none of these leaves reloadTime at 0 and maxBullets
			// unchanged.
			if (Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString())) {
				currentBulletLevel = PreferenceManager.getReloadTimeUpgradeData (Constant.Gun.HarpoonGun);
				reloadTime = HarpoonGun.getReloadTimeValue(currentBulletLevel);
			} else if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString())) {
				currentBulletLevel = PreferenceManager.getReloadTimeUpgradeData (Constant.Gun.Pistol );
				reloadTime = PistolGun.getReloadTimeValue(currentBulletLevel);
			} else if(Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString())) {
				currentBulletLevel = PreferenceManager.getReloadTimeUpgradeData (Constant.Gun.ShotGun);
				reloadTime = ShotGun.getReloadTimeValue(currentBulletLevel);
			} else if(Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString())) {
				currentBulletLevel = PreferenceManager.getReloadTimeUpgradeData (Constant.Gun.SubMachineGun);
				reloadTime = SubMachineGun.getReloadTimeValue(currentBulletLevel);
			} else if(Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString())) {
				currentBulletLevel = PreferenceManager.getReloadTimeUpgradeData (Constant.Gun.AssaultRifle);
				reloadTime = AssaultRifle.getReloadTimeValue(currentBulletLevel);
			}
			
			if (GameObject.Find ("bulletsBar") != null) {
				GameObject bulletsBar = GameObject.Find ("bulletsBar");
				// The bulletsBar x scale grows to 1 over the reload time, so it works as a
				// progress bar.
				LeanTween.scaleX (bulletsBar.gameObject, 1.0f, (float)reloadTime).setEase (LeanTweenType.linear);
			}
			
			gunInHand.audio.Play();
			yield return new WaitForSeconds((float)reloadTime); 
			
			if (Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString())) {
				GetComponent<Pistol>().maxBullets = HarpoonGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.HarpoonGun));
			} else if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString())) {
				GetComponent<Pistol>().maxBullets= PistolGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.Pistol));
			} else if(Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString())) {				
				GetComponent<Pistol>().maxBullets = ShotGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.ShotGun));
			} else if(Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString())) {				
				GetComponent<Pistol>().maxBullets = SubMachineGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.SubMachineGun));
			} else if(Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString())) {				
				// After reload, the clip size comes from the ammo upgrade level, not the base
				// clipSize set in setGunBullets.
				GetComponent<Pistol>().maxBullets = AssaultRifle.clipSize;
				GetComponent<Pistol>().maxBullets = AssaultRifle.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.AssaultRifle));
			}
			
			// Setting the counter back to 0 makes the whole maxBullets clip available again; the
			// HUD is then redrawn with the new counts.
			GetComponent<Pistol>().counterBullet = 0;
			// Releases the lock only at the end, so a reload can begin again.
			isFirstTime = true;
			Constant.totalBullets = 0;
			
			GameObject.FindGameObjectWithTag("GameRoot").GetComponent<GameplayScript>().hud.updateHudText();
		}
	}
	
	public void setGunBullets() {
			// The starting clip uses each gun's base clipSize; an unknown name leaves maxBullets
			// as it was set on the component.
			if (Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString())) {
				GetComponent<Pistol>().maxBullets = HarpoonGun.clipSize;
			} else if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString())) {
				GetComponent<Pistol>().maxBullets= PistolGun.clipSize;
			} else if(Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString())) {				
				GetComponent<Pistol>().maxBullets = ShotGun.clipSize;
			} else if(Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString())) {				
				GetComponent<Pistol>().maxBullets = SubMachineGun.clipSize;
			} else if(Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString())) {				
				GetComponent<Pistol>().maxBullets = AssaultRifle.clipSize;
			}
	}
}
