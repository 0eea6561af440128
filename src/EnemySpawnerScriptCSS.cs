/*
 * Spawns pooled enemies over a level by weighted random choice, up to a fixed total count. Start
 * builds pools for unlocked enemy types, turns the per-type weights into running sums, and
 * collects child spawn points before it starts the spawnEnemyUnits coroutine. Each spawn goes
 * through getUnit, which picks a type against the running sums, lowers that type's weight and
 * rebuilds the sums, so later picks move away from types already spawned. The wait between spawns
 * comes from getSpawnDelta. On levels 1 and 2, until the tutorial has been played, shared Constant
 * flags gate spawning and a coroutine pauses enemy movement.
 */
using UnityEngine;
using System.Collections;


using System.Collections.Generic;

public class EnemySpawnerScriptCSS : MonoBehaviour {

	/// <summary>
	/// While true the spawn loop keeps ticking but creates no enemy; the tutorial branches in
	/// spawnEnemyUnits switch it on and off.
	/// </summary>
	public bool disableSpawning;
	public SmallFish smallFish;
	public LargeFish largeFish;
	public GameObject overlay;
	public BigFish bigFish;
	public BigFishTNT bigFishTNT;
	public HelmetFishScript helmetFish;
	public PirhanaFish pirhanaFish;
	public BigHelmetFishScript bigHelmetFish;
	private int zPos;
	private List<GameObject> SpawnPoints;
	/// <summary>
	/// Number of enemies spawned so far. The loop stops once it reaches totalEnemyInLevel, and
	/// getSpawnDelta compares it with the swarm ranges.
	/// </summary>
	public int counter=0;
	public float totalEnemyInLevel;
	/// <summary>
	/// One weight per enemy type, in the same order as the Constant.EnemyType values cast in
	/// getNewUnit; a weight drops each time its type spawns.
	/// </summary>
	public float[] EnemyProbabilityInLevel;
	public float[] EnemyProbabilityDelta;
	private float commulativeSpawnProbability=0;
	/// <summary>
	/// Running sums of the weights; weights {3, 1} give {3, 4}.
	/// </summary>
	private float[] cumulativeProbability;
	private int[] enemyUnitSpawnedCount;
	private int selectedEnemy=0;
	
	public float spawnDelta;
	/// <summary>
	/// Counter ranges during which enemies spawn with no wait between them.
	/// </summary>
	public group[] swarm;
	
	void Start () {
	
		cumulativeProbability=new float[EnemyProbabilityInLevel.Length];
		enemyUnitSpawnedCount=new int[EnemyProbabilityInLevel.Length];
		// Any inspector values are replaced here; calculateEnemyProbabilityDelta fills the array
		// after the running sums exist.
		EnemyProbabilityDelta=new float[EnemyProbabilityInLevel.Length];
		
		// A pool is created only for types whose unlockLevel is at or below the current level.
		if (smallFish.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<SmallFish>(smallFish);
		}
		if (largeFish.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<LargeFish>(largeFish);
		}
		if (helmetFish.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<HelmetFishScript>(helmetFish);
		}
		if (pirhanaFish.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<PirhanaFish>(pirhanaFish);
		}
		if (bigHelmetFish.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<BigHelmetFishScript>(bigHelmetFish);
		}
		
		
		if (bigFish.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<BigFish>(bigFish);
		}
		if (bigFishTNT.unlockLevel <= PreferenceManager.getCurrentLevel())
		{
			ObjectPool.CreatePool<BigFishTNT>(bigFishTNT);
		}
		
		int k=0;
		commulativeSpawnProbability=0;
		// The sum must be complete before calculateEnemyProbabilityDelta, which divides by it.
		foreach(float weight in EnemyProbabilityInLevel){
			commulativeSpawnProbability+=weight;
			cumulativeProbability[k]=commulativeSpawnProbability;
			k++;			
		}
		calculateEnemyProbabilityDelta();
		
		SpawnPoints = new List<GameObject>();
		// Each direct child of this object becomes a spawn point for getSpawnPoint to choose from.
		foreach (Transform child in transform)
		{
			SpawnPoints.Add(child.gameObject);
		}		
		StartCoroutine(spawnEnemyUnits());	
	}
	
	/// <summary>
	/// For a nonzero weight each entry works out to the weight total divided by totalEnemyInLevel.
	/// Weights {3, 1} with 8 enemies give 3/(8*3/4) = 0.5 and 1/(8*1/4) = 0.5, so every spawn takes
	/// 0.5 off the chosen type.
	/// </summary>
	void calculateEnemyProbabilityDelta(){
		for(int i=0;i<EnemyProbabilityDelta.Length;i++){
			EnemyProbabilityDelta[i] = EnemyProbabilityInLevel[i]/(totalEnemyInLevel*EnemyProbabilityInLevel[i]/commulativeSpawnProbability);
		}
	}
	void updateEnemyProbability(int spawnedUnit){
		EnemyProbabilityInLevel[spawnedUnit] -= EnemyProbabilityDelta[spawnedUnit];
	}
	/// <summary>
	/// Same running-sum pass as in Start; getUnit calls it after every weight change so the next
	/// pick sees the lowered weight.
	/// </summary>
	void calculateCommulativeProbability(){
		commulativeSpawnProbability=0;
		int k=0;
		foreach(float weight in EnemyProbabilityInLevel){
			commulativeSpawnProbability+=weight;
			cumulativeProbability[k]=commulativeSpawnProbability;
			k++;
		}
	}
	
	/// <summary>
	/// Waits 2.2 seconds before the first spawn, then on each pass spawns at most one enemy and
	/// waits getSpawnDelta seconds.
	/// </summary>
	IEnumerator spawnEnemyUnits(){		
			yield return new WaitForSeconds(2.2f);
				while (counter < totalEnemyInLevel)
				{
					// Tutorial gating applies only on levels 1 and 2, and only while that level's
					// tutorial is unplayed.
					if (Constant.CURRENT_LEVEL == 1 || Constant.CURRENT_LEVEL == 2)
					{
						if (!PreferenceManager.getHasTutorialPlayed(Constant.CURRENT_LEVEL))
						{
							if (Constant.secondWaweKilledCount != 2)
							{
								if (Constant.CURRENT_LEVEL == 1)
								{
									// In the level 1 tutorial, spawning resumes when
									// Constant.isEnemySpawned is true with fewer than three
									// tutorial deaths, or once three have died.
									if (Constant.CURRENT_LEVEL == 1 && Constant.isEnemySpawned && Constant.totalDiedEnemyInTutorial < 3)
									{
										
										Constant.isEnemySpawned = false;
										disableSpawning = false;
									}
									if (Constant.totalDiedEnemyInTutorial >= 3)
									{
										disableSpawning = false;
									}
								}
							}
							else if (Constant.secondWaweKilledCount == 2)
							{
								disableSpawning = false;
							}
							// Once counter is 7, that is after seven spawns, the pause coroutine
							// starts.
							if (counter == 7)
							{
								StartCoroutine(pauseEnemys());
							}



						}
					}

					if (!disableSpawning)
					{
						if (counter < totalEnemyInLevel)
						{
							GameObject enemySpawned = getUnit();
							// Pooled objects are reused, so their stats are reset on every spawn.
							enemySpawned.GetComponent<EnemyCollisionScript>().setEnemyStats();
							counter++;
						}
						Constant.isEnemySpawned = true;
						if (Constant.CURRENT_LEVEL < 3)
						{
							// In the level 1 tutorial each spawn turns spawning off again, so
							// enemies arrive one at a time until the checks above turn it back on.
							if (Constant.CURRENT_LEVEL == 1 && Constant.isEnemySpawned && Constant.totalDiedEnemyInTutorial < 3 && !PreferenceManager.getHasTutorialPlayed(Constant.CURRENT_LEVEL))
							{
								Constant.isEnemySpawned = false;
								disableSpawning = true;
							}
							else
							{
								// On the first spawn that takes this branch, the wait between
								// spawns becomes 3 seconds and totalDiedEnemyInTutorial is set to
								// -1000.
								Constant.secondWaweSpawnedCount++;
								if (Constant.secondWaweSpawnedCount == 1)
								{
									Debug.LogError("Inside Else after:" + Constant.secondWaweSpawnedCount);

									spawnDelta = 3;
									Constant.totalDiedEnemyInTutorial=-1000;
									disableSpawning = true;
								}
								disableSpawning = false;
							}
						}
					}

					yield return new WaitForSeconds(getSpawnDelta());
			}
	}
	/// <summary>
	/// Returns 0 while counter is inside any swarm range, both ends included. With start 5 and end
	/// 8, the waits before the sixth through ninth spawns are zero.
	/// </summary>
	public float getSpawnDelta()
	{
		for (var i = 0; i < swarm.Length; i++)
		{
			if (counter >= swarm[i].start && counter <= swarm[i].end)
			{
				return 0;
			}
		}
		return spawnDelta;
	}
	

	/// <summary>
	/// After 2.5 seconds, shows the overlay on levels 1 and 2, moves the object tagged
	/// TutorialHandler to z = -5 while keeping its x and y, and tells the HUD to pause enemy
	/// movement.
	/// </summary>
	IEnumerator pauseEnemys()
	{
		yield return new WaitForSeconds(2.5f);
		if (Constant.CURRENT_LEVEL == 1 || Constant.CURRENT_LEVEL == 2)
		{
			overlay.SetActive(true);
		}
		GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition = new Vector3(GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.x,GameObject.FindGameObjectWithTag("TutorialHandler").transform.localPosition.y,-5);
		GameObject.FindGameObjectWithTag("HUD").GetComponent<HUDScript>().pauseEnemyMovement();
	}

	IEnumerator updateProbabilityStats(int spawndUnit){
		
		yield return new WaitForSeconds(.5f);

	}
	
	public GameObject getSpawnPoint(){
		return SpawnPoints[Random.Range(0,SpawnPoints.Count)]; 
	}
	
	/// <summary>
	/// Draws a number from 0 to the weight total and takes the first type whose running sum is at
	/// least that number; with sums {3, 4}, a draw of 3.5 picks type 1. If no sum qualifies, the
	/// previous selectedEnemy is kept.
	/// </summary>
	GameObject getUnit(){
		float randomIndex=Random.Range(0,commulativeSpawnProbability);
		for(int i=0;i<cumulativeProbability.Length;i++){
			if(randomIndex<=cumulativeProbability[i]){
				selectedEnemy=i;
				break;
			}
		}
		// The weight is lowered and the sums rebuilt before the object spawns, so the next call
		// already sees the change.
		enemyUnitSpawnedCount[selectedEnemy]++;
		updateEnemyProbability(selectedEnemy);
		calculateCommulativeProbability();
		GameObject enemyObj = getNewUnit(selectedEnemy,getSpawnPoint().transform.localPosition);
		enemyObj.transform.position = getSpawnPoint().transform.localPosition;
		
		
		// Level 1 enemies stay exactly on the spawn point; other levels get a random offset.
		if (Constant.CURRENT_LEVEL != 1)
		{
			getMovingOffsetAlongYAxis(enemyObj);
		}
		
		return enemyObj;
	}

	/// <summary>
	/// Maps the type index to the matching pool; an index matching none of the listed types returns
	/// null.
	/// </summary>
	private GameObject getNewUnit(int id, Vector3 pos)
	{
		switch((Constant.EnemyType)id)
		{
			case Constant.EnemyType.SMALLFISH:
				SmallFish spawnedSmallFish = ObjectPool.Spawn<SmallFish>(smallFish);
				return spawnedSmallFish.gameObject;
			case Constant.EnemyType.LARGEFISH:
				LargeFish largeFishSpawned = ObjectPool.Spawn<LargeFish>(largeFish);
				return largeFishSpawned.gameObject;
			case Constant.EnemyType.HELMETFISH:
				HelmetFishScript helemtFishSpawned = ObjectPool.Spawn<HelmetFishScript>(helmetFish);
				return helemtFishSpawned.gameObject;
			case Constant.EnemyType.PIRHANA:
				PirhanaFish pirhanaFishSpawned = ObjectPool.Spawn<PirhanaFish>(pirhanaFish);
				return pirhanaFishSpawned.gameObject;
			case Constant.EnemyType.BIG_HELMET_FISH:
				BigHelmetFishScript bigHelmetFishSpawned = ObjectPool.Spawn<BigHelmetFishScript>(bigHelmetFish);
				return bigHelmetFishSpawned.gameObject;
			case Constant.EnemyType.BIGFISH:
				BigFish bigFishSpawned = ObjectPool.Spawn<BigFish>(bigFish);
				return bigFishSpawned.gameObject;
			case Constant.EnemyType.BIGFISHTNT:
				BigFishTNT bigFishTNTSpawned = ObjectPool.Spawn<BigFishTNT>(bigFishTNT);
				return bigFishTNTSpawned.gameObject;
		}
		return null;
	}
	
		/// <summary>
		/// Random.Range with int arguments excludes the upper bound, so x moves by -2.5 to 6.5 and
		/// y by -5 to 4, in whole steps, and z by 0 or -1.
		/// </summary>
		public void  getMovingOffsetAlongYAxis(GameObject enemySpawned)
		{
			float offsetX = Random.Range(0, 10) - 2.5f;
			float offsetY = Random.Range(0, 10) - 5;
			float offsetZ = -Random.Range(0, 2);
			enemySpawned.transform.localPosition = new Vector3(enemySpawned.transform.localPosition.x + offsetX, enemySpawned.transform.localPosition.y + offsetY, enemySpawned.transform.localPosition.z + offsetZ);
		}
}

/// <summary>
/// Inclusive counter range that getSpawnDelta checks.
/// </summary>
[System.Serializable]

public class group
{
	public int start;
	public int end;
}
