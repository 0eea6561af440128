/*
 * Bike enemy that picks one of two audio sources at random when it wakes. When asked for stats, it
 * takes its health from a table indexed by the current level and then starts its move animation.
 */
using UnityEngine;

public class BikeScript : EnemyCollisionScript  {
	
	// Driver GameObject for the bikes that needs to be flipped.
    public GameObject driver;

    public GameObject blast;
	
    Vector3 driverPos;
	Quaternion driverRotation;

    /// <summary>
    /// Unlock Level of Enemy.
    /// </summary>
    public int unlockLevel = 1;
    public int cashGained = 350;
    public AudioSource aud1;
    private int[] BIKE_HEALTH_UPGRADE = { 50, 60, 70, 80, 90, 100, 100, 100, 100, 100 };

    public AudioSource s1;
    public AudioSource s2;

    void Awake()
    {

        // Random.Range with integers excludes 100, so 0 to 49 activate s1 and 50 to 99 activate
        // s2, an even split; a missing source leaves both off.
        if (Random.Range(0, 100) < 50)
        {
            if (s1 != null)
                s1.gameObject.SetActive(true);
        }
        else
        {
            if (s2 != null)
                s2.gameObject.SetActive(true);
        }
	
	}

	
    public override void setEnemyStats()
    {
        EnemyBO enemy = GetComponent<EnemyBO>();
        // Unlike the fish, which use Constant.CURRENT_LEVEL_Upgrade, this uses
        // Constant.CURRENT_LEVEL: a level value of 4 gives 90 health.
        int currentLevel = Constant.CURRENT_LEVEL;
        enemy.setEnemyMaxHealth(BIKE_HEALTH_UPGRADE[currentLevel]);
        enemy.setEnemyCurrentHealth(BIKE_HEALTH_UPGRADE[currentLevel]);
        // The move animation starts only after both health values are in place.
        GetComponent<MoveAnimationHandler>().StartMoveAnimation();

    }
}
