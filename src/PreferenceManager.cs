/*
 * Persists game data through Unity's PlayerPrefs as mostly static get/set pairs, keyed by the
 * nested SharedPreference strings or by literals, often suffixed with an episode, level, weapon id
 * or enum name. Counters such as hunter weapons, fuel, grenades, kills, played levels and current
 * level change by reading the stored value and writing it back with a delta, so the getter's
 * default decides the first result. Cash, coins and gold getters store a starting amount when they
 * read their missing-value marker, and their add methods clamp totals at zero. Flags are stored as
 * 1 and read true only when exactly 1.
 */
using System;
using UnityEngine;
/// <summary>
/// This class use to make saving game releted variable
/// </summary>
public class PreferenceManager
{
    /// <summary>
    /// The total totalKilledEnemies returns when nothing is saved yet.
    /// </summary>
    private static int TOTAL_KILLED_ENEMIES = 0;
    /// <summary>
    /// The total getPlayedLevels returns when nothing is saved yet.
    /// </summary>
    private static int TOTAL_PLAYED_LEVELS = 0;

    public PreferenceManager()
    {
    }

    /// <summary>
    /// Key strings for PlayerPrefs; several act as prefixes, so the stored key is the prefix plus a
    /// number or enum name, e.g. EPISODE with 3 gives EP3.
    /// </summary>
    public static class SharedPreference
    {
        public static string SHIELD_COUNT = "SHIELD_COUNT";
        public static string GUNS_COUNT = "GUNS_COUNT";

        public static string GUNS = "GUNS";
        public static string SPECIAL_POWERS = "SPECIAL_POWERS";
        public static string SPECIAL_POWER_UPGRADE = "SPECIAL_POWER_UPGRADE";
        public static string GUNS_UPGRADE_ATTACk = "GUNS_UPGRADE_ATTACk";
        public static string GUNS_UPGRADE_AMMO = "GUNS_UPGRADE_AMMO";
        public static string GUNS_UPGRADE_RELOADTIME = "GUNS_UPGRADE_RELOADTIME";
        public static string EPISODE_COMPLETED = "EP_COMPLETED";
        public static string EPISODE = "EP";
        public static string LEVEL = "LVL";
        public static string CASH = "CASH";
        public static string COINS = "COINS";
        public static string WEAPON = "W";
        public static string UPGRADE = "U";
        public static string ADS_REMOVED = "ADS_REMOVED";
        public static string LEVEL_STARS = "LVL_STARS";
        public static string HUNTER_WEAPON = "WEAPON_HUNTER";
        public static string HasLikedFB = "HasLikedFB";
        public static string RateUs = "RateUs";
        /// <summary>
        /// Holds the same string as COINS, so GetCoins/addCoins and GetGameCoins/addGameCoins read
        /// and write one stored value.
        /// </summary>
        public static string GAME_COINS = "COINS";
        public static string GAME_GOLD = "GAME_GOLD";
        public static string PLAYER_HEALTH = "PLAYER_HEALTH";
        public static string PURCHASED_COINS = "PURCHASED_COINS";
        public static string GAME_FUEL = "Fuel";
        public static string GAME_GRENADE = "Grenade";
        public static string CURRENT_LEVEL = "Level";
        public static string GAME_CLOSE_TIME = "GAME_CLOSE_TIME";
        /// <summary>
        /// FULE_VALUE holds the float from setFuelValue, separate from the int count kept under
        /// GAME_FUEL by addFuelCount and GetFuelCount.
        /// </summary>
        public static string FULE_VALUE = "FULE_VALUE";
    }

    //initial amount of cash player has , change this to increase starting cash
    private static int INITIAL_CASH = 500;
    /// <summary>
    /// Gold stored by setStartGold the first time GetGameGold finds nothing; coins and cash both
    /// start from INITIAL_CASH instead.
    /// </summary>
    private static int INITIAL_GOLD = 50;
    /// <summary>
    /// The missile count read before any is saved, so the first saveHunterWeaponCount(n) stores n.
    /// </summary>
    private static int INITIAL_MISISLE_COUNT=0;

    /// <summary>
    /// Key is EP plus the number, e.g. EP4 for episode 4.
    /// </summary>
    public static void SaveEpisodeUnlocked(int EpisodeNumber)
    {
        PlayerPrefs.SetInt(SharedPreference.EPISODE + EpisodeNumber, 1);
    }

    public static bool getEpisodeUnlockedStatus(int EpisodeNumber)
    {
        // Episode 1 counts as unlocked with no stored flag; any other episode needs the 1 written
        // by SaveEpisodeUnlocked.
        if (EpisodeNumber == 1)
        {
            return true;
        }
        
        return PlayerPrefs.GetInt(SharedPreference.EPISODE + EpisodeNumber, 0) == 1 ? true : false;
    }

    public static void saveHunterWeaponCount(int count)
    {
        // Adds to the stored total rather than replacing it: with 3 saved,
        // saveHunterWeaponCount(2) stores 5.
        PlayerPrefs.SetInt(SharedPreference.HUNTER_WEAPON, getHunterWeaponCount() + count);
    }

    public static int getHunterWeaponCount()
    {
        return PlayerPrefs.GetInt(SharedPreference.HUNTER_WEAPON, INITIAL_MISISLE_COUNT);
    }

    public static void consumeHunterWeapon()
    {
        // Stores the current count minus one: 5 becomes 4.
        PlayerPrefs.SetInt(SharedPreference.HUNTER_WEAPON, getHunterWeaponCount() - 1);
    }

    public static void SetIsWeaponBought(int weaponId)
    {
        PlayerPrefs.SetInt(SharedPreference.WEAPON + weaponId, 1);
    }

    public static bool GetIsWeaponBought(int weaponId)
    {
        // Weapon 0 counts as bought with no stored flag; other ids need a 1 under W plus the id,
        // e.g. W2.
        if (weaponId == 0)
        {
            return true;
        }
        return PlayerPrefs.GetInt(SharedPreference.WEAPON + weaponId, 0) == 1 ? true : false;
    }

    public static void setGameCloseTime()
    {
        // Stored as DateTime's current-culture string, which getGameCloseTime reads back with
        // DateTime.Parse under the same culture.
        PlayerPrefs.SetString(SharedPreference.GAME_CLOSE_TIME, DateTime.Now.ToString());
    }

    public static DateTime getGameCloseTime()
    {
        // With no saved time the method returns DateTime.MinValue instead of parsing.
        if (PlayerPrefs.GetString(SharedPreference.GAME_CLOSE_TIME, string.Empty) == string.Empty)
        {
            return DateTime.MinValue;
        }
        return DateTime.Parse(PlayerPrefs.GetString(SharedPreference.GAME_CLOSE_TIME, string.Empty));
    }

    public static void setFuelValue(float value)
    {
        PlayerPrefs.SetFloat(SharedPreference.FULE_VALUE, value);
    }

    public static float getFuelValue()
    {
        // -1 is returned when setFuelValue has never run.
        return PlayerPrefs.GetFloat(SharedPreference.FULE_VALUE, -1);
    }

    public static void SetIsLevelComplete(int episodeNumber, int levelNumber, bool status)
    {
        // Key is LVL followed by both numbers, e.g. episode 2 level 3 gives LVL23; false stores 0,
        // which reads back as incomplete.
        PlayerPrefs.SetInt(SharedPreference.LEVEL + episodeNumber + levelNumber, status == true ? 1 : 0);
    }

    public static bool GetIsLevelComplete(int episodeNumber, int levelNumber)
    {
        // Level 1 of every episode reports complete regardless of what is stored.
        if (levelNumber == 1)
        {
            return true;
        }
        return PlayerPrefs.GetInt(SharedPreference.LEVEL + episodeNumber + levelNumber, 0) == 1 ? true : false;
    }

    public static void setLevelStars(int episodeNumber, int levelNumber, int stars)
    {
        // Key is LVL_STARS plus both numbers, e.g. LVL_STARS23; getLevelStars returns 0 for a
        // level never given stars.
        PlayerPrefs.SetInt(SharedPreference.LEVEL_STARS + episodeNumber + levelNumber, stars);
    }

    public static int getLevelStars(int episodeNumber, int levelNumber)
    {
        return PlayerPrefs.GetInt(SharedPreference.LEVEL_STARS + episodeNumber + levelNumber, 0);
    }

    public static void SaveIsAdsRemoved()
    {
        PlayerPrefs.SetInt(SharedPreference.ADS_REMOVED, 1);
    }

    public static bool getIsAdsRemoved()
    {
        return PlayerPrefs.GetInt(SharedPreference.ADS_REMOVED, 0) == 1 ? true : false;
    }

    public static int GetCash()
    {
        // -10000 marks a missing value; on first read setStartCash stores INITIAL_CASH and the
        // recursive call then returns 500.
        int val = PlayerPrefs.GetInt(SharedPreference.CASH, -10000);
        if (val == -10000)
        {
            setStartCash();
            return GetCash();
        }
        else
        {
            return val;
        }
    }

    static void setStartCash()
    {
        PlayerPrefs.SetInt(SharedPreference.CASH, INITIAL_CASH);
    }

    public static void addCash(int cash)
    {
        // Totals below zero are stored as 0: with 500 saved, addCash(-700) stores 0, while
        // addCash(-200) stores 300.
        if (GetCash() + cash < 0)
            PlayerPrefs.SetInt(SharedPreference.CASH, 0);
        else
        {
            Debug.Log("going to ad cash in Pref Manager");
            PlayerPrefs.SetInt(SharedPreference.CASH, GetCash() + cash);
        }
    }

    public static int GetCoins()
    {
        // setStartCoins writes GAME_COINS, which is the same string as COINS, so the recursive
        // call finds 500 and returns it.
        int val = PlayerPrefs.GetInt(SharedPreference.COINS, -10000);
        if (val == -10000)
        {
            setStartCoins();
            return GetCoins();
        }
        else
        {
            return val;
        }
    }

    static void setStartCoins()
    {
        // Seeds coins with INITIAL_CASH, not a separate coin amount.
        PlayerPrefs.SetInt(SharedPreference.GAME_COINS, INITIAL_CASH);
    }

    public static void addCoins(int Coins)
    {
        // Same clamp as addCash: 40 coins plus -50 stores 0.
        if (GetCoins() + Coins < 0)
        {
            PlayerPrefs.SetInt(SharedPreference.COINS, 0);
        }
        else
        {
            PlayerPrefs.SetInt(SharedPreference.COINS, GetCoins() + Coins);
        }
    }

    public static void addGameCoins(int coins_gained)
    {
        if (GetGameCoins() + coins_gained < 0)
        {
            PlayerPrefs.SetInt(SharedPreference.GAME_COINS, 0);
        }
        else
        {
            PlayerPrefs.SetInt(SharedPreference.GAME_COINS, GetGameCoins() + coins_gained);
        }
    }

    public static int GetGameCoins()
    {
        // Uses -1 as the missing marker, unlike the -10000 in GetCoins, though both read the same
        // stored value.
        int val = PlayerPrefs.GetInt(SharedPreference.GAME_COINS, -1);
        if (val == -1)
        {
            setStartCoins();
            return GetGameCoins();
        }
        else
        {
            return val;
        }
    }

    public static void addGameGold(int gold)
    {
        if (GetGameGold() + gold < 0)
        {
            PlayerPrefs.SetInt(SharedPreference.GAME_GOLD, 0);
        }
        else
        {
            PlayerPrefs.SetInt(SharedPreference.GAME_GOLD, GetGameGold() + gold);
        }
    }

    public static int GetGameGold()
    {
        // -1 means never stored; setStartGold then writes 50 and the recursive call returns it.
        int val = PlayerPrefs.GetInt(SharedPreference.GAME_GOLD, -1);
        if (val == -1)
        {
            setStartGold();
            return GetGameGold();
        }
        else
        {
            return val;
        }
    }

    static void setStartGold()
    {
        PlayerPrefs.SetInt(SharedPreference.GAME_GOLD, INITIAL_GOLD);
    }

    public static float getPlayerHealth()
    {
        // Unsaved health reads as Constant.playerTotalHealth.
        float val = PlayerPrefs.GetFloat(SharedPreference.PLAYER_HEALTH, Constant.playerTotalHealth);
        if (Constant.playerTotalHealth >= 0)
        {
            return val;
        }
        return 0;
    }

    public static void setPlayerHealth(float playerHealth)
    {
        // Negative health is stored as 0, e.g. -15 becomes 0.
        if (playerHealth < 0)
        {
            playerHealth = 0;
        }
        PlayerPrefs.SetFloat(SharedPreference.PLAYER_HEALTH, playerHealth);
    }

    public static void  setPurchasedGunItem(Constant.Gun gun)
    {
        // Stores the enum name under GUNS plus that name, so getPurchasedGunItem returns the name
        // once bought and NO before.
        PlayerPrefs.SetString(SharedPreference.GUNS + gun.ToString(), gun.ToString());
    }

    public static string getPurchasedGunItem(Constant.Gun gun)
    {
        return PlayerPrefs.GetString(SharedPreference.GUNS + gun.ToString(), "NO");
    }

    public static void setPurchasedGunCount(int count)
    {
        PlayerPrefs.SetInt(SharedPreference.GUNS_COUNT, count);
    }

    public static int getPurchasedGunCount()
    {
        return PlayerPrefs.GetInt(SharedPreference.GUNS_COUNT, 0);
    }

    public static void setPurchasedPowerItem(Constant.Powers powerType)
    {
        // Same scheme as guns with the SPECIAL_POWERS prefix; getPurchasedPowerItem returns NO
        // until this runs for that power.
        PlayerPrefs.SetString(SharedPreference.SPECIAL_POWERS + powerType.ToString(), powerType.ToString());
    }

    public static int getShieldCount()
    {
        return PlayerPrefs.GetInt(SharedPreference.SHIELD_COUNT, 0);
    }

    public static void setShieldCount(int shieldCount)
    {
        PlayerPrefs.SetInt(SharedPreference.SHIELD_COUNT, shieldCount);
    }

    public static string getPurchasedPowerItem(Constant.Powers powerType)
    {
        return PlayerPrefs.GetString(SharedPreference.SPECIAL_POWERS + powerType.ToString(), "NO");
    }

    public static void setSpecialPowersUpgradeData(Constant.Powers powerType, int numOfSec)
    {
        // Stored per power under SPECIAL_POWER_UPGRADE plus the enum name; reads 0 until set.
        PlayerPrefs.SetInt(SharedPreference.SPECIAL_POWER_UPGRADE + powerType.ToString(), numOfSec);
    }

    public static int getSpecialPowersUpgradeData(Constant.Powers powerType)
    {
        return PlayerPrefs.GetInt(SharedPreference.SPECIAL_POWER_UPGRADE + powerType.ToString(), 0);
    }

    public static void setAttackUpgradeData(Constant.Gun gun, int attack)
    {
        // Each gun keeps its attack, ammo and reload-time upgrade values under separate prefixes
        // plus the gun name; all three read 0 until set.
        PlayerPrefs.SetInt(SharedPreference.GUNS_UPGRADE_ATTACk + gun.ToString(), attack);
    }

    public static int getAttackUpgradeData(Constant.Gun gun)
    {
        return PlayerPrefs.GetInt(SharedPreference.GUNS_UPGRADE_ATTACk + gun.ToString(), 0);
    }

    public static void setAmmoUpgradeData(Constant.Gun gun, int ammo)
    {
        PlayerPrefs.SetInt(SharedPreference.GUNS_UPGRADE_AMMO + gun.ToString(), ammo);
    }

    public static int getAmmoUpgradeData(Constant.Gun gun)
    {
        return PlayerPrefs.GetInt(SharedPreference.GUNS_UPGRADE_AMMO + gun.ToString(), 0);
    }

    public static void setReloadTimeUpgradeData(Constant.Gun gun, int relaodTime)
    {
        PlayerPrefs.SetInt(SharedPreference.GUNS_UPGRADE_RELOADTIME + gun.ToString(), relaodTime);
    }

    public static int getReloadTimeUpgradeData(Constant.Gun gun)
    {
        return PlayerPrefs.GetInt(SharedPreference.GUNS_UPGRADE_RELOADTIME + gun.ToString(), 0);
    }

    public static void setPurchasedCoins(int coins)
    {
        PlayerPrefs.SetInt(SharedPreference.PURCHASED_COINS, coins);
    }

    public static int GetPurchasedCoins()
    {
        return PlayerPrefs.GetInt(SharedPreference.PURCHASED_COINS, 0);
    }

    public static void initialFuelCount()
    {
        int val = PlayerPrefs.GetInt(SharedPreference.GAME_FUEL, -1);
        if (val == -1)
        {
        }
    }

    public static void addFuelCount(int fuelCount)
    {
        // An unset fuel count reads as 0, so adding 5 to it stores 5.
        PlayerPrefs.SetInt(SharedPreference.GAME_FUEL, GetFuelCount() + fuelCount);
    }

    public static int GetFuelCount()
    {
        return PlayerPrefs.GetInt(SharedPreference.GAME_FUEL, 0);
    }

    public static void addGrenadeCount(int GrenadeCount)
    {
        PlayerPrefs.SetInt(SharedPreference.GAME_GRENADE, GetGrenadeCount() + GrenadeCount);
    }

    public static int GetGrenadeCount()
    {
        int val = PlayerPrefs.GetInt(SharedPreference.GAME_GRENADE, -1);
        // When no grenade count is stored this returns 0, and addGrenadeCount adds to that figure.
        if (val == -1)
        {
            return 0;
        }
        else
        {
            return val;
        }
    }

    public static void SetHasLikedFB()
    {
        PlayerPrefs.SetInt(SharedPreference.HasLikedFB, 1);
    }

    public static bool GetHasLikedFB()
    {
        return PlayerPrefs.GetInt(SharedPreference.HasLikedFB, 0) == 1 ? true : false;
    }

    public static void hasRatedUs()
    {
        PlayerPrefs.SetInt(SharedPreference.RateUs, 1);
    }

    public static bool getRatedUs()
    {
        return PlayerPrefs.GetInt(SharedPreference.RateUs, 0) == 1 ? true : false;
    }

    public static void setTutorialPlayed()
    {
        // The level-less flag uses the key Tutorial, separate from per-level keys such as
        // Tutorial3 written by setTutorialPlayed(int).
        PlayerPrefs.SetInt("Tutorial", 1);
    }

    public static bool getHasTutorialPlayed()
    {
        return getTutorialPlayedValue() == 1 ? true : false;
    }

    public static int getTutorialPlayedValue()
    {
        return PlayerPrefs.GetInt("Tutorial", 0);
    }

    public static void setTutorialPlayed(int level)
    {
        PlayerPrefs.SetInt("Tutorial" + level, 1);
    }

    public static bool getHasTutorialPlayed(int level)
    {
        return PlayerPrefs.GetInt("Tutorial" + level, 0) == 1 ? true : false;
    }

    public static int totalKilledEnemies()
    {
        return PlayerPrefs.GetInt("TOTAL_KILLED_ENEMIES", TOTAL_KILLED_ENEMIES);
    }

    public static void setToTalKilledEnemies()
    {
        // Adds this level's enemies to the saved total.
        PlayerPrefs.SetInt("TOTAL_KILLED_ENEMIES", totalKilledEnemies() + Constant.totalEnemies);
    }

    public static int getPlayedLevels()
    {
        return PlayerPrefs.GetInt("TOTAL_PLAYED_LEVELS", TOTAL_PLAYED_LEVELS);
    }

    public static void setPlayedLevel()
    {
        // Each call adds one, so the first call stores 1.
        PlayerPrefs.SetInt("TOTAL_PLAYED_LEVELS", getPlayedLevels() + 1);
    }

    public static int getCurrentLevel()
    {
        // An unset current level reads as 1.
        return PlayerPrefs.GetInt(SharedPreference.CURRENT_LEVEL, 1);
    }

    public static void setCurrentLevel()
    {
        // Advances by one from the stored level, so the first call stores 2.
        PlayerPrefs.SetInt(SharedPreference.CURRENT_LEVEL, getCurrentLevel() + 1);
    }

    public static void setIsDefaultValuesAdded()
    {
        // Flag under the literal key IsDefaultValue; getIsDefaultValuesAdded returns false until
        // this runs.
        PlayerPrefs.SetInt("IsDefaultValue", 1);
    }

    public static bool getIsDefaultValuesAdded()
    {
        return PlayerPrefs.GetInt("IsDefaultValue", 0) == 1 ? true : false;
    }
}
