/*
 * Armoured fish enemy set up like the other fish: Start keeps the Hero-tagged object and fills the
 * EnemyBO's maximum and current health from a level table. A movement helper makes it bob and rock
 * with looping tweens over a wider range than the other fish. An angle helper measures from the
 * hero.
 */
using UnityEngine;

public class BigHelmetFishScript : EnemyCollisionScript {
    public int movingOffset = 5;
    public int unlockLevel = 1;
    public tk2dTextMesh health;
    public GameObject blast;
    public int cashGained = 150;
    /// <summary>
    /// The first three levels (index 0 to 2 of Constant.CURRENT_LEVEL_Upgrade) all give 400 health;
    /// later levels drop to between 80 and 100.
    /// </summary>
    private int[] Helmet_FISH_HEALTH_UPGRADE = { 400, 400, 400, 80, 90, 100, 100, 100, 100, 100 };
    Vector3 driverPos;
    Quaternion driverRotation;
    GameObject destination;
    public float attack = 10;

    // Use this for initialization
    void Start()
    {
        destination = GameObject.FindGameObjectWithTag("Hero");
        setEnemyStats();
    }

    void changeFishDirectionAndAngle()
    {

        gameObject.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 1, transform.localPosition.z);

        // The wider 2 to 4 range combined with the one-unit drop means a roll of 3 swings the fish
        // between one unit below and two units above its start.
        float currDistance = Random.Range(2f, 4f);
        iTween.MoveTo(gameObject, iTween.Hash("y", gameObject.transform.localPosition.y + currDistance, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1));
        gameObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + 5);
        iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.transform.localRotation.eulerAngles.z - 10, "looptype", iTween.LoopType.pingPong, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1));
    }

    float getAngel()
    {
        // Atan2 of this position minus the hero's position, converted to degrees; a fish directly
        // below the hero gives -90.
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
        enemy.setEnemyMaxHealth(Helmet_FISH_HEALTH_UPGRADE[currentLevel]);
        enemy.setEnemyCurrentHealth(Helmet_FISH_HEALTH_UPGRADE[currentLevel]);


    }
}
