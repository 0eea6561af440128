/*
 * Tracks enemy and level state for one gameplay scene and passes results to HUDScript. Start sets
 * the health bar, resets the shared counters in Constant, counts the children of enemyContainer
 * and schedules a tween of the player to a random height. Kill events recount live enemies by tag
 * and push the count to the HUD. When none remain, a delayed coroutine asks the HUD for the
 * level-complete panel unless the level has failed in the meantime. setGameplayData and
 * getActiveEnemies save progress into Constant.GameplayData, which deactivateEnemies later reads
 * to hide enemies that are already gone.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameplayScript : MonoBehaviour
{
    const float LVLCOMPLETE_DELAY = 2f;
    [SerializeField] TextMesh hummingMissileCount;

    public TextMesh totalCoins,totalFuel;
    tk2dSprite Background;
    public GameObject Player;
    public GameObject enemyContainer;

    int totalEnemies;
    public bool isLevelComplete = false;
    public bool hasLevelFaild = false;

    public HUDScript hud;

    void Start()
    {

        if(GameObject.Find("remainingHealthBar") != null)
            GameObject.Find("remainingHealthBar").transform.localScale = new Vector3((PreferenceManager.getPlayerHealth()/100f),1f,1f);

        Invoke("getPlayerPosition", 1f);
        updateEnemyCount();

        Constant.totalEnemyCount = 30;
        Constant.killCount = 0;
        Constant.isGamePaused = false;
        calculateEnemiesCount();
        
        Constant.totalBulletsFired = 0;
        Constant.bulletsHitCount = 0;
    }
    /// <summary>
    /// Constant.AliveEnemyCount and the HUD are written only while live enemies are found, so with
    /// none alive the previous count stays; OnEnemyKilled writes the zero itself.
    /// </summary>
    public void updateEnemyCount()
    {

        int aliveEnemyCount = 0;

        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
        {
            if (enemy.GetComponent<Enemy>() != null)
                if (enemy.GetComponent<Enemy>().isAlive)
                {
                    aliveEnemyCount++;
                    Constant.AliveEnemyCount = aliveEnemyCount;
                    hud.setZombieCount();
                }
        }

    }

    public void onRetryPressed()
    {

        Application.LoadLevel("ep" + Constant.CURRENT_EPISODE + "lvl" + Constant.CURRENT_LEVEL);
    }

    public void onTankDestroyed(string objectName)
    {

        totalEnemies--;
        setGameplayData();
        // Completion here depends on Constant.totalEnemyCount, which Start sets to 30, rather than
        // on the local totalEnemies this method lowers; the result follows LVLCOMPLETE_DELAY
        // seconds later.
        if (Constant.totalEnemyCount == 0)
        {
            Debug.LogError("LevelCOmplere");
            isLevelComplete = true;
            Invoke("onLevelComplete", LVLCOMPLETE_DELAY);
            
        }
    }

    public void OnEnemyKilled()
    {



        int aliveEnemyCount = 0;

        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
        {
            if (enemy.GetComponent<Enemy>() != null)
                if (enemy.GetComponent<Enemy>().isAlive)
                {
                    aliveEnemyCount++;
                    Debug.Log(aliveEnemyCount);
                    Constant.AliveEnemyCount = aliveEnemyCount;
                    hud.setZombieCount();
                }
        }

        // isLevelComplete makes this block run once, so later kills that also find zero alive skip
        // it.
        if( aliveEnemyCount == 0 && !isLevelComplete)
        {
            isLevelComplete = true;
            Constant.AliveEnemyCount = 0;
            hud.setZombieCount();
            
            StartCoroutine(showLevelCompleteDialog());
        }
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so a pause (timeScale 0 from LateUpdate) also holds back
    /// this dialog.
    /// </summary>
    IEnumerator showLevelCompleteDialog()
    {
        yield return new WaitForSeconds(LVLCOMPLETE_DELAY);
        if (!hasLevelFaild)
            hud.showLevelCompletePanel();
    }


    public void setGameplayData()
    {
        // Example: 12 children counted at Start and 3 destroyed leaves totalEnemies at 9, so
        // EnemiesKilled is 12 - 9 = 3.
        Constant.GameplayData.EnemiesKilled = Constant.totalEnemies - totalEnemies;
        Constant.GameplayData.BulletsLeft = Constant.totalBullets;
        Constant.GameplayData.Score = Constant.totalScore;
        getActiveEnemies();
    }

    void LateUpdate()
    {
        // This runs every frame after Update, so Constant.isGamePaused alone drives the time scale
        // and any timeScale set elsewhere is overwritten on the next frame.
        Time.timeScale = Constant.isGamePaused ? 0 : 1;
    }

    public int getTotalEnemies()
    {
        return totalEnemies;
    }

    /// <summary>
    /// Counts only the direct children of enemyContainer, adding one per child to the field; being
    /// private, it runs only from Start.
    /// </summary>
    void calculateEnemiesCount()
    {
        if (enemyContainer != null)
        {
            foreach (Transform t in enemyContainer.transform)
            {
                totalEnemies++;
            }
        }
        Constant.totalEnemies = totalEnemies;
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// HUDScript.applyOldSettings calls this to subtract enemies killed before the scene was
    /// reloaded.
    /// </summary>
    public void reduceTotalEnemies(int count)
    {
        totalEnemies = totalEnemies - count;
    }

    public void getActiveEnemies()
    {
        // The list is cleared first so it holds only what is active now; entries are object names,
        // which deactivateEnemies matches by name.
        Constant.GameplayData.EnemiesRemainingName.Clear();
        foreach (Transform t in enemyContainer.transform)
        {
            if (t.gameObject.activeSelf)
            {
                Constant.GameplayData.EnemiesRemainingName.Add(t.gameObject.name);
            }
        }
    }

    /// <summary>
    /// Hides each child whose name was not saved as active, then clears the list so the saved state
    /// is applied once. A child that shares its name with a saved active enemy stays active too.
    /// </summary>
    public void deactivateEnemies()
    {
        foreach (Transform t in enemyContainer.transform)
        {
            if (!Constant.GameplayData.EnemiesRemainingName.Contains(t.gameObject.name))
            {
                t.gameObject.SetActive(false);
            }
        }
        Constant.GameplayData.EnemiesRemainingName.Clear();
    }
    public void changeGraphics()
    {
        GameObject[] cWallGameObject = GameObject.FindGameObjectsWithTag("ConcreteWall");
        GameObject[] rWallGameObject = GameObject.FindGameObjectsWithTag("ReflectingWall");
        GameObject[] woodenPieces = GameObject.FindGameObjectsWithTag("WoodenMovePieces");
        GameObject[] buttonDoor = GameObject.FindGameObjectsWithTag("ButtonWallDoor");



        foreach (GameObject gameObject in cWallGameObject)
        {
            tk2dSprite currentTexture = gameObject.GetComponent<tk2dSprite>();
            if (currentTexture)
            {
                currentTexture.spriteId = Constant.ClassSpriteID.getConcreteBlockId();
            }
        }
		

        foreach (GameObject gameObject in rWallGameObject)
        {
            // StreetLight objects carry the ReflectingWall tag but keep their own sprite.
            if (!gameObject.name.Equals("StreetLight"))
            {
                tk2dSprite currentTexture = gameObject.GetComponent<tk2dSprite>();
                if (currentTexture)
                {
                    currentTexture.spriteId = Constant.ClassSpriteID.getReflectiveBlockId();
                }
            }
        }
        foreach (GameObject gameObject in buttonDoor)
        {
            tk2dSprite currentTexture = gameObject.GetComponent<tk2dSprite>();
            if (currentTexture)
            {
                // The match is case-sensitive, so only names containing lowercase left get the
                // left door id.
                currentTexture.spriteId = gameObject.name.Contains("left") ? Constant.ClassSpriteID.getLeftDoorIds() : Constant.ClassSpriteID.getRightDoorIds();
            }
        }
    }
    public void setHummingMissileCount()
    {
        hummingMissileCount.text = "x " + PreferenceManager.getHunterWeaponCount();
    }
    public void getPlayerPosition()
    {
        float startPosX = Player.transform.localPosition.x;
        // The int overload of Random.Range excludes its maximum, so the height is a whole number
        // from -30 to 126.
        float startPosY = UnityEngine.Random.Range(-30, 127);
        Vector3 playerPos = new Vector3(startPosX, startPosY, -2f);
        iTween.MoveTo(Player, iTween.Hash("position", playerPos, "time", 1.8f,
                    "easetype", iTween.EaseType.easeInOutBack, "looptype", iTween.LoopType.none, "islocal", true));
    }

}
