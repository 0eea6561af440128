/*
 * Drives the gameplay HUD and the dialogs around a level: bullets, kill progress, timing, pause,
 * retry, refills and the win and fail panels. Start finds scene objects by name and tag, links to
 * GameplayScript and the player script, and sets the chosen gun's sprite and firing point. When
 * returning from a saved session, it reapplies kills, bullets and score a moment later. Coins,
 * gold, fuel and health go through PreferenceManager, while shared flags such as Current_Scene and
 * isGamePaused live in Constant. The win and fail panels check each other's state so only one
 * result shows.
 */
using UnityEngine;
using System.Collections;

public class HUDScript : MonoBehaviour {
	
    /// <summary>
    /// Seconds played in this level, copied to Constant.secplayed each frame while isTiming is set;
    /// the pause, store and result handlers stop it by clearing isTiming.
    /// </summary>
    private float timer = 0f;
	bool isTiming = false;
    GameObject[] enemyObj = null;
    public GameObject PurchaseEnergyDialog;
    public GameObject StorePanel;
    [SerializeField]
    private  GameObject PausePanel;
    [SerializeField]
    private  GameObject SelectedGun;
    [SerializeField]
    private  GameObject LevelFailPanel;
    [SerializeField]
    private  GameObject LevelCompletePanel;
    [SerializeField]
    private  GameObject DialogPanel;
    [SerializeField]
    private GameObject GameTopbarPanel;
    [SerializeField]
    private GameObject StoreScenePanel;
    [SerializeField]
    private GameObject TopCenterObj;
    [SerializeField]
    private  GameObject PurchasePanel;
    public GameObject killedEnemiesBar;
    public GameObject bulletsPrgoressBar;
    public GameObject RefillHealthBox;
    public TextMesh DialogPanelText;
    [SerializeField]
    private  TextMesh txtBullets;
    [SerializeField]
    private  TextMesh textLevel;
    [SerializeField]
    private  TextMesh txtZombieCount = null;
    [SerializeField]
    private  tk2dTextMesh purchaseText = null;
	
	private bool isKnifeGunSelected;
	private bool isBubbleGunSelected;
	private bool isPistolGunSelected;
	private bool isGernadeGunSelected;
	private bool isShotGunSelected;
	
	private PlayerControlScript PlayerScript = null;

    private bool isFading = false;
    [SerializeField]
    GameObject TextSprite;
    private int fadeCount = 0;
    [SerializeField]
    GameObject Overlay;
	
	private GameplayScript GPScript = null;

    [SerializeField]
    GameObject bulletsRefillButton;

    
    public Bullet BulletPrefab = null;
    public int counterBullet;
    public float BULLETSPEED = 0;
    public int maxBullets = 10;

    private Transform firingPosition ;
    private bool isFireActive = true;
    private GameObject lowerHand;
    public GameObject gunSlectedByUser;
    private GameObject backHand;

    /// <summary>
    /// Health at the start of the level, put back by onLevelFailedRetryPressed so a failed attempt
    /// does not carry its damage into the retry.
    /// </summary>
    float playerLevelStartHealth;

	// Use this for initialization
	void Start () {
        // GameObject.Find returns null when no active object has the name, so FirePosition, hands,
        // handss and right-hand must be present and active or these chained calls throw.
        firingPosition = GameObject.Find("FirePosition").gameObject.transform;

        playerLevelStartHealth = PreferenceManager.getPlayerHealth();
        
        gunSlectedByUser = GameObject.Find("hands").gameObject;
        lowerHand = GameObject.Find("handss").gameObject;
        backHand = GameObject.Find("right-hand").gameObject;
		Constant.killCount = 0;
        BeginTimer();
        // Turns the fire button back on, since the pause and result handlers disable its collider.
        GameObject.Find("btnFire").transform.collider.enabled = true;
		// getTimeToCompleteLevel gives 200 for every level.
		Constant.timeToCompleteLevel = getTimeToCompleteLevel(Constant.CURRENT_LEVEL);
		// The serialized TopCenterObj is replaced by the object tagged PlayerScript;
		// GetBulletsForGunType reads gun components from it.
		TopCenterObj = GameObject.FindWithTag("PlayerScript");
        

        Constant.totalHeadShotsCount = 0;

        GPScript = GameObject.FindGameObjectWithTag("GameRoot").gameObject.GetComponent<GameplayScript>();
        PlayerScript = GameObject.FindGameObjectWithTag("PlayerScript").gameObject.GetComponent<PlayerControlScript>();

        setZombieCount();
		updateHudText();
		if(Constant.isMusicEnabled)
        {
            audio.Play();
        }
          
        textLevel.text = "Level : " + Constant.CURRENT_LEVEL;
        Constant.totalScore = 0;
        // The overlay covers the screen for the first 2 seconds.
        Overlay.SetActive(true);
        Invoke("disableOverlay", 2.0f);
		
		if(Constant.comingFromGameplay)
        {
			// The short delay runs applyOldSettings after the scene's Start methods, so
			// GameplayScript has already counted its enemies before saved kills are subtracted.
			Invoke("applyOldSettings",0.01f);  
        }

       

        AdManager.RequestAdMobInterstitial();

        if (GameObject.Find("BGMusic") != null)
        {
            GameObject.Find("BGMusic").GetComponent<BGAudio>().StopGameMusic();
        }
        // If either tutorial step 1 or step 2 is unplayed, the tutorial handler moves to z 100
        // with its x and y unchanged.
        if (!PreferenceManager.getHasTutorialPlayed(1))
        {
            GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition = new Vector3(GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.x, GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.y, 100);
        }
        else if (!PreferenceManager.getHasTutorialPlayed(2))
        {
            GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition = new Vector3(GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.x, GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.y, 100);
        }


        setGunSprite();
	}
	
	float getTimeToCompleteLevel(int level)
	{
		return 200f;
	}

    /// <summary>
    /// Compares Constant.selectedGunName with the enum names. Each branch sets the hand sprite, the
    /// hand's local position and the FirePosition local position together. A name that matches none
    /// of them leaves the scene's defaults.
    /// </summary>
    void setGunSprite()
    {
        if(Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString()))
        {
            gunSlectedByUser.GetComponent<tk2dSprite>().SetSprite("harpoon-gun-hand");
            gunSlectedByUser.transform.localPosition = new Vector3(5.676252f, -13.91787f,0);
            firingPosition.localPosition = new Vector3(37.95561f, -0.2826171f, 0);

        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString()))
        {
            gunSlectedByUser.GetComponent<tk2dSprite>().SetSprite("pistol");
            gunSlectedByUser.transform.localPosition = new Vector3(-6.878048f, -13.67887f, 0);
            firingPosition.localPosition = new  Vector3(24.12518f, -2.573572f, 0);

        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString()))
        {
            gunSlectedByUser.GetComponent<tk2dSprite>().SetSprite("shot-gun-hand");
            gunSlectedByUser.transform.localPosition =  new Vector3(4.361925f, -7.547937f, 0);
            firingPosition.localPosition = new Vector3(61.03687f, 14.20565f, 0);

        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString()))
        {
            gunSlectedByUser.GetComponent<tk2dSprite>().SetSprite("machine-gun-hand");
            gunSlectedByUser.transform.localPosition =  new Vector3(22.63121f, -5.357211f, 0);
            firingPosition.localPosition = new Vector3(62.49839f, 9.820969f, 0);

        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString()))
        {
            gunSlectedByUser.GetComponent<tk2dSprite>().SetSprite("assualt-rifle-hand");
            gunSlectedByUser.transform.localPosition =  new Vector3(22.63119f, -13.12829f, 0);
            firingPosition.localPosition = new Vector3(85.09548f, 5.617303f, 0);

        }
        
    }


    void ChangeGamePlayBG()
    {
        // The int overload excludes 6, so value is 1 to 5 and exactly one branch sets a background
        // sprite.
        int value = UnityEngine.Random.Range(1, 6);

        if (value == 1)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(23);
        }
        if (value == 2)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(25);
        }
        if (value == 3)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(28);
        }
        if (value == 4)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(32);
        }
        if (value == 5)
        {
            GameObject.FindGameObjectWithTag("BackGround").GetComponent<tk2dSprite>().SetSprite(34);
        }
          
    }

	/// <summary>
	/// Returns 3 for any gun.
	/// </summary>
	int getBulletCount(Constant.Guns gun)
	{
		return 3;
	}
	
	/// <summary>
	/// Returns 5 for any level.
	/// </summary>
	int getEnemyCount(int level)
	{
		return 5;
	}




    /// <summary>
    /// Restores a session saved by GameplayScript.setGameplayData. It subtracts the saved kills,
    /// hides enemies not saved as active and restores bullets and score. It then resets the saved
    /// data so it is applied only once.
    /// </summary>
    public void applyOldSettings()
	{
		GPScript.reduceTotalEnemies(Constant.GameplayData.EnemiesKilled);
		GPScript.deactivateEnemies();
		
		
		PlayerScript.setBulletsAndScore(Constant.GameplayData.BulletsLeft, Constant.GameplayData.Score);
		Constant.resetGameplayData();
		updateHudText();
	}

    void disableOverlay()
    {
        Overlay.SetActive(false);
    }

	public void setZombieCount()
	{

        StartCoroutine(updateZombieCountProgress());
		
	}
	
	IEnumerator updateZombieCountProgress()
	{
        // The bar's x scale is the share of enemies killed, so 3 kills of 12 tweens it to 0.25
        // over half a second; this needs an object named EnemySpawner.
        iTween.ScaleTo(killedEnemiesBar.gameObject, new Vector3((float)Constant.killCount / GameObject.Find("EnemySpawner").gameObject.GetComponent<EnemySpawnerScriptCSS>().totalEnemyInLevel, 1f, 1f), 0.5f);
        yield return new WaitForSeconds(0.5f);
		
	}

    void BeginTimer()
    {
        this.timer = 0.0f;
		isTiming = true;
    }

	void Update()
	{
		if(isTiming)
		{
			// Time.deltaTime is 0 while timeScale is 0, so paused time adds nothing.
			timer += Time.deltaTime;
			Constant.secplayed = timer;
		}
	}

    public void onRetryPressed()
    {
        Constant.totalHeadShotsCount = 0;
		// Health is checked before fuel. Zero health opens the refill box, and fuel of 0.1 or less
		// opens the energy dialog. Only when both pass is fuel spent and the level reloaded.
		if(checkIfHealthEnough())
		{
            if (checkIfEnergyEnough())
            {
                if(Constant.CURRENT_LEVEL == 1)
                {
                    GameObject.Find("EnemySpawner").GetComponent<EnemySpawnerScriptCSS>().disableSpawning = false;
                }
                FuelManager.UseFuel();
                Constant.fromStoreToGamePlay = true;
                if (GameObject.Find("TopBar") != null)
                {
                    GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
                }
                Constant.Current_Scene = Constant.Scenes.Gameplay;


                // The scene name is lvl plus the level number, so level 4 loads lvl4.
                Application.LoadLevel("lvl" + Constant.CURRENT_LEVEL);
            }
            else
            {
                PurchaseEnergyDialog.SetActive(true);
            }
		}
		else
		{
			RefillHealthBox.SetActive(true);
		}
        
    }
	
	 /// <summary>
	 /// Retrying after a failure requests an interstitial, skips the health and fuel checks and
	 /// puts health back to its level-start value.
	 /// </summary>
	 public void onLevelFailedRetryPressed()
    {
        AdManager.ShowAdmonInterstitial();
        Constant.totalHeadShotsCount = 0;
        PreferenceManager.setPlayerHealth(playerLevelStartHealth);
        Constant.Current_Scene = Constant.Scenes.Gameplay;
        Application.LoadLevel("lvl" + Constant.CURRENT_LEVEL);
    }

    public bool checkIfHealthEnough()
	{
		if(PreferenceManager.getPlayerHealth() <= 0)
		{
			return false;
		}
		return true;
	}

	public void RefillHealthDialogYesBtnAction()
	{
		onRefillHealthPressed();
		RefillHealthBox.SetActive(false);
	}
	
	public void onRefillHealthPressed()
	{
		// Nothing happens when health is already full; otherwise a refill costs 100 coins and sets
		// health to Constant.playerTotalHealth.
		if(PreferenceManager.getPlayerHealth() < Constant.playerTotalHealth )
		{
			if(PreferenceManager.GetGameCoins() >= 100)
			{
				PreferenceManager.setPlayerHealth(Constant.playerTotalHealth);			
				PreferenceManager.addGameCoins(-100);
				// The bar's x scale is health divided by 100, so 100 health gives full width.
				if(GameObject.Find("remainingHealthBar") != null)
					GameObject.Find("remainingHealthBar").transform.localScale = new Vector3((PreferenceManager.getPlayerHealth()/100f),1f,1f);
				
				if(GameObject.Find("TopBar") != null)
				{
					GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
				}
				
			}
			else
			{
				// Without 100 coins, the message is set and the store prompt opens instead.
				DialogPanelText.text = @"It seems you are out of Cash." + System.Environment.NewLine +"Do you want to buy Cash?";
				StorePanel.SetActive(true);
			}
		}
	}
	
	public void RefillHealthDialogNoBtnAction()
	{
		RefillHealthBox.SetActive(false);
	}
	
	public bool checkIfEnergyEnough()
	{
		// Fuel works on a 0 to 1 scale here: PurchaseEnergyDialogYesBtnAction fills it to 1, and
		// 0.1 or less counts as empty.
		if(PreferenceManager.getFuelValue() <= 0.1)
		{
			return false;
		}
		return true;
	}

    public void PurchaseEnergyDialogYesBtnAction()
    {
        // A full refill costs 10 gold, and the fuel bar's x scale is then the fuel value itself.
        if (PreferenceManager.GetGameGold() >= 10)
        {

            PreferenceManager.addGameGold(-10);
            PreferenceManager.setFuelValue(1);

            PurchaseEnergyDialog.SetActive(false);

            if (GameObject.Find("TopBar") != null)
            {
                GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
            }

            if (GameObject.Find("inner_health_bar") != null)
            {

                GameObject go = GameObject.Find("inner_health_bar");
                go.transform.localScale = new Vector3(PreferenceManager.getFuelValue(), 1f, 1f);
            }

        }
        else
        {
            DialogPanelText.text = @"It seems you are out of Gold." + System.Environment.NewLine + "Do you want to buy Gold?";
            StorePanel.SetActive(true);
        }
    }
    public void PurchaseEnergyDialogNoBtnAction()
    {
        PurchaseEnergyDialog.SetActive(false);
    }

    public void DialogNoBtnAction()
    {
        DialogPanel.SetActive(false);
    }


    public void DialogPurchaseYesBtnAction()
    {
 		// Timing stops before the store scene loads.
 		isTiming = false;
        Constant.Current_Scene = Constant.Scenes.Store;
        Application.LoadLevel(Constant.SceneNames.Store);
    }

    public void DialogPurchaseNoBtnAction()
    {
        StorePanel.SetActive(false);
    }

    /// <summary>
    /// Opens the in-level gun store over gameplay and hides the top bar; BackPressedInLevelPlay
    /// reverses both and sets the scene back to Gameplay.
    /// </summary>
    public void SwtichGunButtonPressed()
    {
        isPistolGunSelected = false;
        isGernadeGunSelected = false;
        isKnifeGunSelected = false;
        isShotGunSelected = false;
        isBubbleGunSelected = false;
        Constant.Current_Scene = Constant.Scenes.StoreGunScene;
        StoreScenePanel.SetActive(true);
        GameTopbarPanel.SetActive(false);
        
		
    }
    public void BackPressedInLevelPlay()
    {
        StoreScenePanel.SetActive(false); 
        Constant.Current_Scene = Constant.Scenes.Gameplay;
        GameTopbarPanel.SetActive(true);
      
    }
    private void onBackPressed()
    {
        Constant.Current_Scene = Constant.Scenes.LevelSelect;
        Application.LoadLevel(Constant.SceneNames.Level_Select);
    }

    public void showLevelFailPanel()
    {
		
        // The fail panel is ignored once the level is complete, even before its panel shows.
        // showLevelCompletePanel makes the same check the other way round, so only one result
        // panel can appear.
        if(!LevelCompletePanel.activeSelf && Constant.Current_Scene != Constant.Scenes.LevelComplete)
        {

            // Disabling the fire button and gun colliders takes them out of input hits.
            // hasLevelFaild stops GameplayScript's pending completion dialog from showing.
            isTiming = false;
                GameObject.Find("btnFire").transform.collider.enabled = false;
                SelectedGun.transform.collider.enabled = false;
            
            Constant.Current_Scene = Constant.Scenes.LevelFail;
            EventLogManager.logGAEvents("Level" + Constant.CURRENT_LEVEL + ":Failure");
            GPScript.hasLevelFaild = true;
           StartCoroutine(showLevelFailScreen());
            
        }
    }

    IEnumerator showLevelFailScreen()
    {
        yield return new WaitForSeconds(0.5f);
        // The panel starts 1000 units above the complete panel's position at z 1, then slides down
        // 1000 units to z -34 over half a second.
        LevelFailPanel.transform.position = new Vector3(LevelCompletePanel.transform.position.x, LevelCompletePanel.transform.position.y + 1000, 1);
        LevelFailPanel.SetActive(true);
        iTween.MoveTo(LevelFailPanel, new Vector3(LevelFailPanel.transform.position.x, LevelFailPanel.transform.position.y - 1000, -34), 0.5f);
    }

    IEnumerator showLevelCompleteScreen()
    {
        // The next level is unlocked before any waiting, so it stays unlocked even if the scene is
        // left during the animation. Whether this is the first clear is noted before that.
        LevelCompletePanel.GetComponent<LevelCompleteScript>().isFirstClear = !PreferenceManager.GetIsLevelComplete(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL + 1);
        PreferenceManager.SetIsLevelComplete(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL + 1, true);
        yield return new WaitForSeconds(1f);
        
        // Timeline after the first wait: the player's parent rises 500 local units over 2.5 s. The
        // panel drops in 2 s later, and 0.5 s after that its own animation starts.
        if(PlayerScript != null)
        {
            iTween.MoveTo(PlayerScript.transform.parent.gameObject, iTween.Hash("y", PlayerScript.transform.parent.localPosition.y + 500, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 2.5f));
        }
        yield return new WaitForSeconds(2f);
        LevelCompletePanel.transform.position = new Vector3(LevelCompletePanel.transform.position.x, LevelCompletePanel.transform.position.y + 1000, 1);
        LevelCompletePanel.SetActive(true);
        iTween.MoveTo(LevelCompletePanel, new Vector3(LevelCompletePanel.transform.position.x, LevelCompletePanel.transform.position.y - 1000, 0f), 0.5f);
        yield return new WaitForSeconds(0.5f);
        
        LevelCompletePanel.GetComponent<LevelCompleteScript>().animateGameObjects();
    }

    public void showLevelCompletePanel()
    {
		
        if(!LevelFailPanel.activeSelf && Constant.Current_Scene != Constant.Scenes.LevelFail)
        {
			isTiming = false;
                // Input is shut down the same way as for the fail panel; setting Current_Scene to
                // LevelComplete is what makes showLevelFailPanel ignore later calls.
                GameObject.Find("btnFire").transform.collider.enabled = false;
                SelectedGun.transform.collider.enabled = false;
            Constant.Current_Scene = Constant.Scenes.LevelComplete;
            EventLogManager.logGAEvents("Level" + Constant.CURRENT_LEVEL + ":Success");
            StartCoroutine(showLevelCompleteScreen());
            
        }
    }

    public void onPausePressed()
    {
        isTiming = false;
        GameObject.Find("btnFire").transform.collider.enabled = false;
        SelectedGun.transform.collider.enabled = false;
        // isGamePaused makes GameplayScript.LateUpdate set timeScale to 0, which also halts
        // WaitForSeconds coroutines and Invoke timers.
        Constant.Current_Scene = Constant.Scenes.GamePause;
        Constant.isGamePaused = true;
        if (PausePanel != null)
        {
            PausePanel.SetActive(true);
            PausePanel.GetComponent<PauseScript>().setPlayerUpdatedHealth();
        }
        pauseEnemyMovement();
        
    }
    public void pauseEnemyMovement()
    {
        
        
        // Only enemies with a child named dummy have their iTween disabled, while
        // resumeEnemyMovement turns iTween back on for every tagged enemy.
        if (GameObject.FindGameObjectsWithTag("enemy") != null)
        {
            enemyObj = GameObject.FindGameObjectsWithTag("enemy");
            
            foreach (GameObject enemy in enemyObj)
            {
                
                if(enemy.transform.FindChild("dummy") != null)
                {
                    enemy.transform.GetComponent<iTween>().enabled = false;
                }
            }
        }
    }

    public void updateHudText()
    {
		
        // The bar shows the share of bullets used: 3 left of a 10-bullet capacity gives 1 - 0.3 =
        // 0.7.
        txtBullets.text = "x"+Constant.totalBullets;
		int totalBullets = setGunBullets();
		bulletsPrgoressBar.transform.localScale = new Vector3(1 - ((float)Constant.totalBullets/(float)totalBullets),1f,1f);
       
    }
	
    public void consumeAndUpdateHunterDetails()
    {
        PreferenceManager.consumeHunterWeapon();
        updateHudText();
    }

    

    public void startFading()
    {
        bulletsRefillButton.SetActive(true);
        bulletsRefillButton.GetComponent<ScaleUpDownAnimation>().enabled = true;
        // isFading blocks a second InvokeRepeating while one is running, though the refill button
        // is shown and animated on each call.
        if (!isFading)
        {
            isFading = true;
            InvokeRepeating("fadeEffect", 0.0f, 0.25f);
        }
    }

    public void fadeEffect()
    {
        // Called every 0.25 s starting at time 0, it cancels itself on the tenth call, about 2.25
        // s in, and resets for the next startFading.
        fadeCount++;
        if (fadeCount >= 10)
        {
            fadeCount = 0;
            isFading = false;
            CancelInvoke("fadeEffect");
        }

    }


    public void animateBullet()
    {

    }

    public void refillBullets()
    {
        if (bulletsRefillButton != null)
        {
            bulletsRefillButton.audio.Play();
            bulletsRefillButton.SetActive(false);
        }

        Constant.enableBulletAnimation = false;
		Constant.isBulletsRefilled = true;
        // A refill sets bullets to 5, not to the gun's capacity, and then unpauses the game.
        Constant.totalBullets = 5;
        if (GameObject.Find("txtBullets") != null)
        {
            TextMesh go = GameObject.Find("txtBullets").GetComponent<TextMesh>();
            go.text = "x " + Constant.totalBullets;
        }


        Constant.Current_Scene = Constant.Scenes.Gameplay;
        Constant.isGamePaused = false;

    }

    public  void FireBulletButtonPressed()
    {
        // counterBullet is not changed here; with maxBullets 10 and counterBullet 4 the text reads
        // x6.
        if (maxBullets >= counterBullet)
        {
            
            
            
            txtBullets.text = "x" + (maxBullets-counterBullet).ToString();
        }
    }


    public void ShowPanelforBulletRefill()
    {
        pauseEnemyMovement();
        DialogPanel.SetActive(true);
    }

    public void resumeEnemyMovement()
    {
        if (GameObject.FindGameObjectsWithTag("enemy") != null)
        {
            enemyObj = GameObject.FindGameObjectsWithTag("enemy");
            foreach (GameObject enemy in enemyObj)
            {
                enemy.transform.GetComponent<iTween>().enabled = true;
            }
        }
    }

    public void DialogPanelYesButtonAction()
    {
        // The bullet counter is reset before the purchase request. Enemy movement stays paused
        // here, and updateBulletStatus is what resumes it.
        counterBullet = 0;
        EventLogManager.logGABusinessEvents("Level" + Constant.CURRENT_LEVEL + ":IAP", 11);
        InAppHandler.purchaseBullets("fs.noads");
        DialogPanel.SetActive(false);
    }
    public void updateBulletStatus()
    {
        resumeEnemyMovement();
    }

    public void DialogPanelNoButtonAction()
    {
        resumeEnemyMovement();
        DialogPanel.SetActive(false);
    }
	
	/// <summary>
	/// Returns 250 for any gun type.
	/// </summary>
	int GetCoinsForGunType(Constant.Guns gunType)
	{
		return 250;
	}
	
	int GetBulletsForGunType(Constant.Guns gunType)
	{
		// Each switch has one case, so the first match returns. The knife, pistol, bubble and
		// grenade guns read their capacity from components on TopCenterObj, the shotgun gives 7
		// and any other gun gives 8.
		switch(gunType)
		{
		case Constant.Guns.KnifeGun:
		     return TopCenterObj.GetComponent<KnifeGun>().maxShots;
		}
		
		switch(gunType)
		{
		case Constant.Guns.Pistol:
		     return TopCenterObj.GetComponent<Pistol>().maxBullets;
		}
		
		switch(gunType)
		{
		case Constant.Guns.BubbleGun:
		    return TopCenterObj.GetComponent<BaloonGun>().maxBullets;
		}
		
		switch(gunType)
		{
		case Constant.Guns.ShotGun:
		    return 7;
		}
		
		switch(gunType)
		{
		case Constant.Guns.Gernade:
		    return TopCenterObj.GetComponent<GrenadeGun>().maxBullets;
		}
		
		return 8;
	}
	
	public void onRefillBullets()
	{
		
	}

    public int setGunBullets()
    {
        // The capacity of the selected gun at its saved ammo upgrade level; a name that matches no
        // branch gives 0.
        if (Constant.selectedGunName.Equals(Constant.Gun.HarpoonGun.ToString()))
        {
            return HarpoonGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.HarpoonGun));
	     	
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.Pistol.ToString()))
        {
            return PistolGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.Pistol));
		    
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.ShotGun.ToString()))
        {
            return ShotGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.ShotGun));
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.SubMachineGun.ToString()))
        {
           return SubMachineGun.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.SubMachineGun));
        }
        else if (Constant.selectedGunName.Equals(Constant.Gun.AssaultRifle.ToString()))
        {
            return AssaultRifle.getAmmoValue(PreferenceManager.getAmmoUpgradeData(Constant.Gun.AssaultRifle));
        }
        return 0;
    }

}
