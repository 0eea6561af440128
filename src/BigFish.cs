/*
 * Fish enemy that, on start, stores the Hero-tagged object as its target and loads its health into
 * the attached EnemyBO from a per-level table. The bobbing helper and the angle helper both act on
 * this transform. The angle helper also reads the hero reference, so it depends on Start having
 * run first.
 */
using UnityEngine;

public class BigFish : EnemyCollisionScript {
    public int movingOffset = 5;
    public int unlockLevel = 1;
    public tk2dTextMesh health;
    public GameObject blast;
    public int cashGained = 50;
    /// <summary>
    /// Health per level, indexed by Constant.CURRENT_LEVEL_Upgrade: a value of 0 gives 200 and a
    /// value of 2 gives 70.
    /// </summary>
    private int[] BIG_FISH_HEALTH_UPGRADE = { 200, 150, 70, 80, 90, 100, 100, 100, 100, 100 };
    Vector3 driverPos;
    Quaternion driverRotation;
    GameObject destination;
    public float attack = 6;

	// Use this for initialization
	void Start () {
        destination = GameObject.FindGameObjectWithTag("Hero");

        setEnemyStats();
    }

    void changeFishDirectionAndAngle()
    {

        // Dropping one unit before the ping-pong climb centres the swing: a climb of 2 moves the
        // fish between one unit below and one unit above where it started.
        gameObject.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 1, transform.localPosition.z);

        float currDistance = Random.Range(1.5f, 2.5f);
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.localPosition.y + currDistance, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1));
        gameObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + 5);
        iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.transform.localRotation.eulerAngles.z - 10, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1));
    }

    float getAngel()
    {
        // Returns degrees from the hero to this fish, from -180 to 180: a fish directly right of
        // the hero gives 0 and one directly above gives 90.
        float angle = Mathf.Atan2(transform.position.y - destination.transform.position.y, transform.position.x - destination.transform.position.x) * 180 / Mathf.PI;
        return angle;
    }

	// Update is called once per frame
	void Update () {
	
	}

    public override void setEnemyStats()
    {
        EnemyBO enemy = GetComponent<EnemyBO>();
        int currentLevel = Constant.CURRENT_LEVEL_Upgrade;
        enemy.setEnemyMaxHealth(BIG_FISH_HEALTH_UPGRADE[currentLevel]);
        enemy.setEnemyCurrentHealth(BIG_FISH_HEALTH_UPGRADE[currentLevel]);
    }
}
