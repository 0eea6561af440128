using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Game-wide state, settings and tables shared by every scene. Not the same class as Constants,
/// which holds the in-app product ids and amounts.
/// </summary>
public static class Constant
{
	public enum Scenes { MainMenu, EpisodeSelect, LevelSelect, UpgradeScene, Gameplay, GamePause, LevelFail, LevelComplete, StoreGunScene, Store, BuyCash, BuyGold }

	/// <summary>
	/// Slot order of GunsPrice: 0 harpoon, 1 pistol, 2 submachine, 3 assault, 4 shotgun, 5 automatic shotgun.
	/// </summary>
	public enum Gun { HarpoonGun, Pistol, SubMachineGun, AssaultRifle, ShotGun, AutomaticShotGun }

	/// <summary>
	/// Gun kinds of the play scene; (int) value picks the row of PlayerControlScript.posArry.
	/// </summary>
	public enum Guns { KnifeGun, Pistol, Gernade, BubbleGun, ShotGun }

	/// <summary>
	/// PowerPrice is indexed 0 for Freeze, 1 for Shield and 2 for Mine.
	/// </summary>
	public enum Powers { Freeze, Shield, Mine }

	/// <summary>
	/// The order EnemySpawnerScriptCSS.getNewUnit switches on and its weights follow.
	/// </summary>
	public enum EnemyType { SMALLFISH, LARGEFISH, HELMETFISH, PIRHANA, BIG_HELMET_FISH, BIGFISH, BIGFISHTNT }

	public enum BulletType { NORMAL, CLUSTER }

	public enum BulletColor { WHITE, RED, GREEN, BLUE, YELLOW }

	public static class SceneNames
	{
		public const string MainMenu = "MainMenu";
		public const string Level_Select = "LevelMenu";
		public const string UpgradeScene = "UpgradeScene";
		public const string Store = "Store";
	}

	/// <summary>
	/// What a retry from the store carries back into the play scene.
	/// </summary>
	public static class GameplayData
	{
		public static int EnemiesKilled;
		public static int BulletsLeft;
		public static int Score;
		public static List<string> EnemiesRemainingName = new List<string>();
	}

	/// <summary>
	/// Seconds between two shots while the trigger is held.
	/// </summary>
	public static class RateOfFire
	{
		public const float HarpoonRateOfFire = 0.5f;
		public const float PistolRateOfFire = 0.4f;
		public const float ShotGunRateOfFire = 0.8f;
		public const float SubMachineRateOfFire = 0.15f;
		public const float AssaultRateOfFire = 0.1f;
	}

	/// <summary>
	/// Impulse given to a bullet when it leaves the gun.
	/// </summary>
	public static class BulletSpeed
	{
		public const float HarpoonSpeed = 25f;
		public const float PistolSpeed = 30f;
		public const float ShotGunSpeed = 28f;
		public const float SubMachineSpeed = 35f;
		public const float AssaultSpeed = 40f;
	}

	/// <summary>
	/// Sprite ids of the play scene's blocks and doors.
	/// </summary>
	public static class ClassSpriteID
	{
		public static int getConcreteBlockId() { return 2; }
		public static int getReflectiveBlockId() { return 3; }
		public static int getLeftDoorIds() { return 4; }
		public static int getRightDoorIds() { return 5; }
	}

	public static Scenes Current_Scene = Scenes.MainMenu;
	public static int CURRENT_LEVEL = 1;
	public static int CURRENT_EPISODE = 1;
	public const int TOTAL_EPISODE = 1;
	public const int LEVELS_PER_EPISODE = 30;
	public const int LEVELS_MADE = 30;
	public static int LEVEL_BONUS;
	public static int leveCounter;

	/// <summary>
	/// The fishes' health tier, 0 to 9: one tier for every three levels.
	/// </summary>
	public static int CURRENT_LEVEL_Upgrade
	{
		get { return Mathf.Clamp((CURRENT_LEVEL - 1) / 3, 0, 9); }
	}

	public const float SCREEN_WIDTH = 800f;
	public const float SCREEN_HEIGHT = 480f;

	// Full health.
	public static float playerTotalHealth = 100f;

	// Gold prices by the Gun slot order; the harpoon is owned from the start.
	public static int[] GunsPrice = { 0, 50, 120, 200, 300, 450 };
	// Gold the shotgun, assault rifle, submachine gun and pistol bubbles wait for, in that order.
	public static int[] gunCosts = { 300, 200, 120, 50 };
	// Gold prices of Freeze, Shield and Mine.
	public static int[] PowerPrice = { 0, 100, 150 };

	// Milliseconds the fuel notification waits before it shows.
	public static int timeToShowPush = 0;
	// Seconds a fish takes to reach the hero at level 0 and at its fastest.
	public static float maxFishSpeed = 8f;
	public static float minFishSpeed = 3f;
	// Extra bullets over the number of fish that still earn three stars.
	public static int StarsMargin = 5;

	public static bool isMusicEnabled = true;
	public static bool isMenuMusicEnabled = true;
	public static bool isGamePaused;
	public static bool isFromPause;
	public static bool isUserPlayedGame;
	public static bool isLevelSelected;
	public static bool comingFromGameplay;
	public static bool fromStoreToGamePlay;
	public static bool isBulletsRefilled = true;
	public static bool enableBulletAnimation;
	public static bool isPlayerUsingSheild;
	public static bool isEnemySpawned = true;
	public static bool isEnemyDied;

	public static string selectedGunName = Gun.HarpoonGun.ToString();
	public static string selectedPowerName = Powers.Freeze.ToString();
	public static BulletType CurrentBulletType = BulletType.NORMAL;

	public static int killCount;
	public static int totalEnemies;
	public static int totalEnemyCount;
	public static int AliveEnemyCount;
	public static int totalBullets;
	public static int totalBulletsFired;
	public static int bulletsHitCount;
	public static int totalHeadShotsCount;
	public static int totalScore;
	public static int totalDiedEnemyInTutorial;
	public static int secondWaweSpawnedCount;
	public static int secondWaweKilledCount;
	public static float secplayed;
	public static float timeToCompleteLevel;

	/// <summary>
	/// Toggles the game's sound effects.
	/// </summary>
	public static void handleSound()
	{
		isMusicEnabled = !isMusicEnabled;
	}

	/// <summary>
	/// With toggle the menu music flips on or off; either way it then plays or stops to match.
	/// </summary>
	public static void pauseMenuMusic(bool toggle)
	{
		if (toggle)
		{
			isMenuMusicEnabled = !isMenuMusicEnabled;
		}
		GameObject music = GameObject.Find("BGMusic");
		if (music == null)
		{
			return;
		}
		if (isMenuMusicEnabled)
		{
			music.GetComponent<BGAudio>().PlayGameMusic();
		}
		else
		{
			music.GetComponent<BGAudio>().StopGameMusic();
		}
	}

	public static void resetGameplayData()
	{
		GameplayData.EnemiesKilled = 0;
		GameplayData.BulletsLeft = 0;
		GameplayData.Score = 0;
		GameplayData.EnemiesRemainingName.Clear();
	}

	public static void AnimateText(MonoBehaviour mono, TextMesh txt, float from, float to, float time)
	{
		mono.StartCoroutine(UtilMethods.animateTextCoroutine(txt, from, to, time));
	}

	public static void setBulletColor(GameObject bullet, BulletColor color)
	{
		Color[] colors = { Color.white, Color.red, new Color(0f, 1f, 0f), new Color(0f, 0f, 1f), new Color(1f, 0.92f, 0.016f) };
		bullet.GetComponent<Bullet>().BulletColor = colors[(int)color];
	}

	/// <summary>
	/// Shows the selected gun's projectile on the bullet.
	/// </summary>
	public static void setBulletSprites(GameObject bullet)
	{
		tk2dSprite sprite = bullet.GetComponent<tk2dSprite>();
		if (sprite != null)
		{
			sprite.SetSprite(selectedGunName.Equals(Gun.HarpoonGun.ToString()) ? "harpoon" : "bullet");
		}
	}

	public static BulletDTO getBulletProperties(BulletType type)
	{
		BulletDTO properties = new BulletDTO();
		properties.MaxBulletHits = type == BulletType.CLUSTER ? 3 : 1;
		return properties;
	}

	/// <summary>
	/// Waits for the next frame; loops yield it to run once a frame.
	/// </summary>
	public static IEnumerator _sync(MonoBehaviour mono)
	{
		yield return null;
	}
}
