using UnityEngine;

/// <summary>
/// Same layout as AssaultRifle: arrays indexed by level 0 to 3, index 0 free, anything else throws.
/// For example, level 3 gives attack 1830 for 42000.
/// </summary>
public static class AutomaticShotGun
{
	//various value possibilities per upgrade level
	static int[] Attack       = new int[4]{1080,1330,1580,1830};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] AttackPriceBasedOnLevel         = new int[4]{0,22000,32000,42000};
	
	//various value possibilities per upgrade level
	static int[] Ammo       = new int[4]{50,60,70,80};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] AmmoPriceBasedOnLevel         = new int[4]{0,18000,24000,30000};

	//various value possibilities per upgrade level
	static double[] ReloadTime       = new double[4]{0.5,0.4,0.3,0.2};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] ReloadTimePriceBasedOnLevel         = new int[4]{0,18000,24000,30000};

	/// <summary>
	/// Private here, unlike AssaultRifle; equals the level-0 Ammo value (50).
	/// </summary>
	static int clipSize = 50;

	
	public static int getAttackValue(int upgradeLevel)
	{
		return Attack[upgradeLevel];	
	}
	//get the price for paticular value based on the upgrade level
	public static int getPriceForAttackValue(int upgradeLevel)
	{
		return AttackPriceBasedOnLevel[upgradeLevel];	
	}
	
	//ammo value for the upgrade level
	public static int getAmmoValue(int upgradeLevel)
	{
		return Ammo[upgradeLevel];	
	}
	//get the price for paticular ammo based on the upgrade level
	public static int getPriceForAmmoValue(int upgradeLevel)
	{
		return AmmoPriceBasedOnLevel[upgradeLevel];	
	}
	
	//reload time for the upgrade level
	public static double getReloadTimeValue(int upgradeLevel)
	{
		return ReloadTime[upgradeLevel];	
	}
	//get the price for paticular reload time based on the upgrade level
	public static int getPriceForReloadTimeValue(int upgradeLevel)
	{
		return ReloadTimePriceBasedOnLevel[upgradeLevel];	
	}
}
