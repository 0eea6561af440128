/*
 * Runs the level-complete screen through a chain of calls. animateGameObjects starts
 * animateGameObjectData, which waits 1.1 s and calls setLevelCompleteData. That method saves
 * progress and stars in PreferenceManager, unlocks kill-count achievements and starts
 * setTextMeshValues, which pays out coins and gold, counts four labels up one after another and
 * then starts showLevelStars to reveal the medals and show ads. levelStars, headshots and
 * multiKill are written early in this chain and read later. isFirstClear is public, is not set in
 * this class, and chooses the payout branch. The button handlers change the shared Constant level
 * and episode before loading a scene.
 */
using System.Collections;
using UnityEngine;
public class LevelCompleteScript : MonoBehaviour
{	
	[SerializeField]
	private GameObject RateUsPanel;
	[SerializeField]
	private TextMesh missionBonusText;
	[SerializeField]
	private TextMesh timeBonusText;
	[SerializeField]
	private TextMesh headShotsText;
	[SerializeField]
	private TextMesh multikillsText;
	
	private int goldGainedValue;
	private int cashGainedValue;
	
	private int  tempEpi;
	private int  tempLevel;
	
	private int levelStars;
	
	private int missionBnus;
	private int timeBonus;
	private int headShots;
	private int multikills;
	
	
	private  GameObject pauseButton;
	
	
	/// <summary>
	/// Sprite ids written onto Medals[0], Medals[1] and Medals[2] in showLevelStars, one for each
	/// star earned.
	/// </summary>
	private int goldSpriteId = 8;
	private int gold1SpriteId = 2;
	private int gold2SpriteId = 13;

    // Sprites Medals
	public tk2dSprite[] Medals;

	[SerializeField]
	private GameObject medalParent;
	[SerializeField]
	private GameObject Details;

	/// <summary>
	/// Gold for accuracy and for remaining health, assigned only on a first clear in
	/// setTextMeshValues and shown by the last two labels; otherwise they keep their earlier value,
	/// which is 0 on a new instance.
	/// </summary>
	private int headshots;
	private int multiKill;

	// True when the next level was not yet open as this level was cleared.
	public bool isFirstClear;

	void Start ()
	{
	}

	/// <summary>
	/// Runs 1.1 s after animateGameObjects is called. Progress and stars are saved here before the
	/// payout coroutine starts, because setTextMeshValues reads back the stars stored below.
	/// </summary>
	void setLevelCompleteData ()
	{

		// Set Tutorial Played
		PreferenceManager.setTutorialPlayed(Constant.CURRENT_LEVEL);

		// Set Level Complite
		PreferenceManager.SetIsLevelComplete(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL + 1, true);
		
		// Update Level Counter
		PreferenceManager.setCurrentLevel();
		// Calculate Level Bounus
        Constant.LEVEL_BONUS = Constant.CURRENT_LEVEL * 100;
        
       
		// Show Addmon Full Screen Ad
        AdManager.showAdmob();
		
		// Update APP Level Complete
        Constant.leveCounter++;
		Constant.Current_Scene = Constant.Scenes.LevelComplete;

		// leveCounter has already been incremented, so the rate-us panel opens on counts 3, 6, 9
		// and so on, only if the player has not rated and level 5 of episode 1 is marked complete.
		if (!PreferenceManager.getRatedUs() && Constant.leveCounter % 3 == 0 && PreferenceManager.GetIsLevelComplete(1, 5))
        {
            Debug.Log("showing rate us");
            RateUsPanel.SetActive(true);
        }

		// With StarsMargin 2 and 10 enemies, 12 or fewer bullets give 3 stars, exactly 13 give 2,
		// and 14 or more give 1.
		int stars = Constant.totalBullets;

        if (stars - Constant.StarsMargin <= Constant.totalEnemies)
        {
            levelStars = 3;
        }
        else if (stars - Constant.StarsMargin - 1 == Constant.totalEnemies)
        {
            levelStars = 2;
        }
        else
        {
            levelStars = 1;
        }

		// Cleared so the next level starts counting from zero; the result is already held in
		// levelStars.
		Constant.totalBullets = 0;

		// The stored rating keeps the higher of the old and new stars, so a replay never lowers
		// it: stored 2 and new 1 keeps 2.
		int prevScore = PreferenceManager.getLevelStars(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL);
		int score = 0;
        if (prevScore != 3)
        {
            score = levelStars * Constant.CURRENT_EPISODE;
        }
		// Update Medals
        PreferenceManager.setLevelStars(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL, levelStars > prevScore ? levelStars : prevScore);

        // Level 1 always records 3 stars and also shows 3 medals, because levelStars itself is
        // overwritten before showLevelStars reads it.
        if (Constant.CURRENT_LEVEL == 1)
        {
            levelStars = 3;
            PreferenceManager.setLevelStars(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL, levelStars);
        }
        PreferenceManager.setToTalKilledEnemies();
        PreferenceManager.setPlayedLevel();

        #region Update Achievents
        

        // Each check compares the running kill total. Below 100 the bands do not overlap, so
        // exactly one of those unlocks. From 100 up the checks are cumulative: a total of 300
        // unlocks both the 100 and the 250 achievement.
        if (PreferenceManager.totalKilledEnemies() >= 1 && PreferenceManager.totalKilledEnemies() < 5)
        {
            AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQAA");
        }
        if (PreferenceManager.totalKilledEnemies() >= 5 && PreferenceManager.totalKilledEnemies() < 10)
        {
            AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQAQ");
        }
        if (PreferenceManager.totalKilledEnemies() >= 10 && PreferenceManager.totalKilledEnemies() < 20)
        {
            AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQAg");
        }
        if (PreferenceManager.totalKilledEnemies() >= 20 && PreferenceManager.totalKilledEnemies() < 50)
        {
			AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQAw");
        }
        if (PreferenceManager.totalKilledEnemies() >= 50 && PreferenceManager.totalKilledEnemies() < 100)
        {
			AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQBA");
        }
        
        if (PreferenceManager.totalKilledEnemies() >= 100)
        {
			AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQBQ");
        }
        if (PreferenceManager.totalKilledEnemies() >= 250)
        {
			AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQBg");
        }
        if (PreferenceManager.totalKilledEnemies() >= 500)
        {
			AchievementController.UnlockAchievement("CgkIkp3y95kKEAIQBw");
        }
        #endregion

        // StartCoroutine runs the coroutine up to its first wait at once, so coins and gold are
        // paid before the event below is logged; the label and medal animation carries on over
        // later frames.
        StartCoroutine(setTextMeshValues());

		EventLogManager.logGAEvents("Level" + Constant.CURRENT_LEVEL+":Success");
    }

	// Updates Information while level complete
	private IEnumerator setTextMeshValues()
    {

        PreferenceManager.setTutorialPlayed(Constant.CURRENT_LEVEL);
        // Mission bonus is level × 100, so level 4 gives 400. The time bonus is 120 minus the
        // seconds played, or 1 when that difference is not positive.
        int missionBonus = getMissionBonus(Constant.CURRENT_LEVEL);
        int timeBonus = (int)getTimeBonus(Constant.CURRENT_LEVEL);

        int cashGained = 0;
        // Gold goes to accuracy, health and 3 stars only on a first clear. Otherwise cash and
        // mission bonus are cut to 30%: 400 becomes 120.
        if (isFirstClear)
        {
            // Cash is read back from the text of a scene object named cashEarnedValue; if the text
            // is not a whole number, TryParse leaves cashGained at 0.
            int.TryParse(GameObject.Find("cashEarnedValue").gameObject.GetComponent<TextMesh>().text, out cashGained);
            headshots = getHeadShots();
            multiKill = getMultiKillss();
            
            // Bands for these two amounts are set in getHeadShots and getMultiKillss.
            PreferenceManager.addGameGold(headshots);
            PreferenceManager.addGameGold(multiKill);

            // This reads the best rating saved in setLevelCompleteData, so an earlier 3-star save
            // also earns this extra gold.
            if (PreferenceManager.getLevelStars(Constant.CURRENT_EPISODE, Constant.CURRENT_LEVEL) == 3)
            {
                PreferenceManager.addGameGold(1);
            }
        }
        else
        {
            int.TryParse(GameObject.Find("cashEarnedValue").gameObject.GetComponent<TextMesh>().text, out cashGained);
            // The cast truncates, so 55 becomes 16 (16.5 rounded down).
            cashGained = (int)(cashGained * 0.3f);
            missionBonus = (int)(missionBonus * 0.3f);
           
        }

        // Add Award to cash
        PreferenceManager.addGameCoins(missionBonus);
        PreferenceManager.addGameCoins(cashGained);

        // Each label is switched on, scales to full size and counts up from 0 over 0.8 s. The
        // waits of the same length keep the labels strictly one after another.
        missionBonusText.gameObject.SetActive(true);
        iTween.ScaleTo(missionBonusText.gameObject, new Vector3(1, 1, 1), 0.8f);
        Constant.AnimateText(this, missionBonusText, 0, missionBonus, 0.8f);

        yield return new WaitForSeconds(0.8f);

        timeBonusText.gameObject.SetActive(true);
        iTween.ScaleTo(timeBonusText.gameObject, new Vector3(1, 1, 1), 0.8f);
        // This label shows cashGained, after the 30% cut when it applies, and not the time bonus.
        Constant.AnimateText(this, timeBonusText, 0, cashGained, 0.8f);

        yield return new WaitForSeconds(0.8f);

        headShotsText.gameObject.SetActive(true);
        iTween.ScaleTo(headShotsText.gameObject, new Vector3(1, 1, 1), 0.8f);
        Constant.AnimateText(this, headShotsText, 0, headshots, 0.8f);

        yield return new WaitForSeconds(0.8f);

        multikillsText.gameObject.SetActive(true);
        iTween.ScaleTo(multikillsText.gameObject, new Vector3(1, 1, 1), 0.8f);
        Constant.AnimateText(this, multikillsText, 0, multiKill, 0.8f);

        
        // Show stars
        yield return new WaitForSeconds(0.8f);
        // The medals start after four 0.8 s waits, about 3.2 s into the payout.
        StartCoroutine(showLevelStars());
    }

	// Show How many stars obtioned in current level
    private IEnumerator showLevelStars()
    {
        // Sets one medal sprite per earned star. With levelStars 2, Medals[0] and Medals[1] get
        // gold sprites and Medals[2] keeps its existing sprite. All three medals are still shown
        // below, so Medals needs at least three entries.
        for (int i = 0; i < levelStars; i++)
        {
            if (i == 0)
            {
                Medals[0].spriteId = goldSpriteId;
            }

            if (i == 1)
            {
                Medals[1].spriteId = gold1SpriteId;
            }

            if (i == 2)
            {
                Medals[2].spriteId = gold2SpriteId;
            }


        }

        // Medals pop in 0.2 s apart, before the ad calls at the end.
        Medals[0].gameObject.SetActive(true);
        iTween.ScaleTo(Medals[0].gameObject, new Vector3(1, 1, 1), 0.2f);


        yield return new WaitForSeconds(0.2f);

        Medals[1].gameObject.SetActive(true);
        iTween.ScaleTo(Medals[1].gameObject, new Vector3(1, 1, 1), 0.2f);

        yield return new WaitForSeconds(0.2f);

        Medals[2].gameObject.SetActive(true);
        iTween.ScaleTo(Medals[2].gameObject, new Vector3(1, 1, 1), 0.2f);

        yield return new WaitForSeconds(0.2f);

		// Show PH Ads and Chart Booster Ads
		AdManager.ShowPHContent("level_complete");
        AdManager.showChartBoost();

    }

    private int getMissionBonus(int level)
    {
        return level * 100;
    }

    private float getTimeBonus(int level)
    {
        float timeTakenToClear = Constant.secplayed;
        float timer = getTimeToClearLevel(Constant.CURRENT_LEVEL);
        // Clearing in 45 s gives 120 − 45 = 75; at 120 s or more the result is 1.
        if (((timer - timeTakenToClear) > 0))
        {
            return ((timer - timeTakenToClear) * 1);
        }
        return 1;
    }

    private float getTimeToClearLevel(int level)
    {
        return 120;
    }

    /// <summary>
    /// Scores accuracy as hits over shots fired, in percent. Below 50 gives 0, 50–74 gives 10,
    /// 75–99 gives 20, and 100 or more gives 40; for example, 30 hits from 40 shots is 75% and
    /// gives 20.
    /// </summary>
    private int getHeadShots()
    {

        int headshots = 0;

        // With no shots fired, 0/0 is NaN and fails every test below, giving 0; any hits over 0
        // shots give infinity and 40.
        float percentage = ((float)Constant.bulletsHitCount / (float)Constant.totalBulletsFired);
        percentage = percentage * 100;
        if (percentage < 50)
        {
            headshots = 0;
        }
        else if ((percentage >= 50) && (percentage < 75))
        {
            headshots = 10;
        }
        else if ((percentage >= 75) && (percentage < 100))
        {
            headshots = 20;
        }
        else if (percentage >= 100)
        {
            headshots = 40;
        }


        return headshots;
    }

    private int getMultiKillss()
    {

        // The stored health is truncated first, so 99.9 counts as 99 and gets 20, not 30. Exactly
        // 100 gives 30, 75–99 gives 20, 50–74 gives 10, and below 50 gives nothing.
        int health = (int)PreferenceManager.getPlayerHealth();

        if (health == 100)
            return 30;

        if (health >= 75)
            return 20;

        if (health >= 50)
            return 10;

        return 0;
    }

	/// <summary>
	/// This is the public entry to the chain. The save and payout happen only if this object stays
	/// active for the 1.1 s wait, because Unity stops its coroutines otherwise.
	/// </summary>
	public void animateGameObjects ()
	{
		StartCoroutine(animateGameObjectData());
    }
	
	private IEnumerator animateGameObjectData ()
	{
		
		yield return new WaitForSeconds(1.1f);
        setLevelCompleteData();
  
    }
	
	// Update is called once per frame
	void Update ()
	{
	}



	public void onUpgradePressed ()
	{

		AdManager.ShowAdmonInterstitial();
		Application.LoadLevel(Constant.SceneNames.Level_Select);

	}

	public void onBackPressed ()
	{
		AdManager.ShowAdmonInterstitial();
		// The head-shot counter is static shared state, so Back, Next and Retry each clear it
		// before loading a scene.
		Constant.totalHeadShotsCount = 0;
		Application.LoadLevel(Constant.SceneNames.Level_Select);


	}

	public void onNextPressed ()
	{

		Constant.totalHeadShotsCount = 0;
        // After the last level of an episode, Next moves to level 1 of the next episode. On the
        // last episode it wraps to level 1 of the same episode. With 30 levels per episode,
        // episode 1 level 30 goes to ep2lvl1.
        if ((Constant.CURRENT_LEVEL == Constant.LEVELS_PER_EPISODE) && (Constant.CURRENT_EPISODE != Constant.TOTAL_EPISODE))
        {
            Constant.CURRENT_LEVEL = 1;
            Constant.CURRENT_EPISODE++;

        }
        else
        {
            Constant.CURRENT_LEVEL = ((Constant.CURRENT_LEVEL == Constant.LEVELS_PER_EPISODE) ? 1 : Constant.CURRENT_LEVEL + 1);
        }


        // Scene names follow ep<episode>lvl<level>, so a scene with exactly that name must be in
        // the build.
        Application.LoadLevel("ep" + Constant.CURRENT_EPISODE + "lvl" + Constant.CURRENT_LEVEL);

	}

	public void onRetryPressed ()
	{

		Constant.totalHeadShotsCount = 0;
        Application.LoadLevel("ep" + Constant.CURRENT_EPISODE + "lvl" + Constant.CURRENT_LEVEL);

	}






	////////////////////////////////////////////////
	// Animation
	public void playAnimation ()
	{

		// Moves Details to a local position with a bounce over 1 s; when it lands, iTween calls
		// onDoorOpenCloseComplete on this object.
		Vector3 to = new Vector3(-45, 50, -1);
		Hashtable hs = new Hashtable();
		hs.Add("position", to);
		hs.Add("time", 1);
		hs.Add("oncompletetarget", this.gameObject);
		hs.Add("oncomplete", "onDoorOpenCloseComplete");
		hs.Add("islocal", true);
		hs.Add("easetype", iTween.EaseType.easeOutBounce);

		iTween.MoveTo(Details, hs);



	}

	/// <summary>
	/// Names itself as the oncomplete callback, so each rotation punch schedules the next one and
	/// the motion keeps repeating while the object exists.
	/// </summary>
	private void onDoorOpenCloseComplete ()
	{

		Vector3 amount = new Vector3(-45, 50, -1);
		Hashtable hs = new Hashtable();
		hs.Add("amount", amount);
		hs.Add("time", 1);
		hs.Add("oncompletetarget", this.gameObject);
		hs.Add("oncomplete", "onDoorOpenCloseComplete");
		hs.Add("islocal", true);
		hs.Add("easetype", iTween.EaseType.easeOutBounce);

		iTween.PunchRotation(Details, hs);

	}



	/// <summary>
	/// The cast applies to time before the multiply, so 12.9 gives 120.
	/// </summary>
	private int GetCashForRemaingTime (float time)
	{
		return (int)time * 10;
	}
}
