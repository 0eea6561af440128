/*
 * Explosive fish enemy whose Start finds the Hero-tagged object and then writes a level-based
 * health value into the EnemyBO on the same object. Its movement helper bobs and rocks the fish
 * with looping tweens. Its angle helper measures from the stored hero, so it needs Start to have
 * filled that reference.
 */
using UnityEngine;

public class BigFishTNT : EnemyCollisionScript {
    public int movingOffset = 5;
    public int unlockLevel = 1;
    public tk2dTextMesh health;
    public GameObject blast;
    public int cashGained = 70;
    /// <summary>
    /// Indexed by Constant.CURRENT_LEVEL_Upgrade: a value of 0 gives 300 health, higher than the
    /// plain fish's 200.
    /// </summary>
    private int[] BIG_FISH_TNT_HEALTH_UPGRADE = { 300, 150, 70, 80, 90, 100, 100, 100, 100, 100 };
    Vector3 driverPos;
    Quaternion driverRotation;
    GameObject destination;
    public float attack = 20;

    // Use this for initialization
    void Start()
    {
        destination = GameObject.FindGameObjectWithTag("Hero");
        setEnemyStats();
    }

    void changeFishDirectionAndAngle()
    {

        gameObject.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 1, transform.localPosition.z);

        float currDistance = Random.Range(1.5f, 2.5f);
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.localPosition.y + currDistance, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1));
        // A 5 degree tilt followed by a tween to 10 degrees below the tilted local angle makes the
        // fish rock between 5 above and 5 below its starting angle when the parent is unrotated.
        gameObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + 5);
        iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.transform.localRotation.eulerAngles.z - 10, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1));
    }

    float getAngel()
    {
        float angle = Mathf.Atan2(transform.position.y - destination.transform.position.y, transform.position.x - destination.transform.position.x) * 180 / Mathf.PI;
        return angle;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public override void setEnemyStats()
    {
        EnemyBO enemy = GetComponent<EnemyBO>();
        int currentLevel = Constant.CURRENT_LEVEL_Upgrade;
        // Max and current health get the same value, so the fish always spawns at full health.
        enemy.setEnemyMaxHealth(BIG_FISH_TNT_HEALTH_UPGRADE[currentLevel]);
        enemy.setEnemyCurrentHealth(BIG_FISH_TNT_HEALTH_UPGRADE[currentLevel]);
    }
}
