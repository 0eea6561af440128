using UnityEngine;

/// <summary>
/// Stats and prices are indexed by upgrade level 0 to 3; any other level throws
/// IndexOutOfRangeException. Index 0 is the starting value at price 0. For example, level 2 gives
/// attack 320 for 3200.
/// </summary>
public static class AssaultRifle
{
	//various value possibilities per upgrade level
	static int[] Attack       = new int[4]{120,220,320,420};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] AttackPriceBasedOnLevel         = new int[4]{0,2400,3200,4000};
	
	//various value possibilities per upgrade level
	static int[] Ammo       = new int[4]{70,80,90,100};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] AmmoPriceBasedOnLevel         = new int[4]{0,1800,2400,3000};

	//various value possibilities per upgrade level
	static double[] ReloadTime       = new double[4]{1.2,1.0,0.8,0.6};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] ReloadTimePriceBasedOnLevel         = new int[4]{0,1800,2400,3000};

	/// <summary>
	/// Equals the level-0 Ammo value (70) and does not change with ammo upgrades.
	/// </summary>
	public static int clipSize = 70;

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
		// Decreases as the level rises, from 1.2 at level 0 to 0.6 at level 3.
		return ReloadTime[upgradeLevel];	
	}
	//get the price for paticular reload time based on the upgrade level
	public static int getPriceForReloadTimeValue(int upgradeLevel)
	{
		return ReloadTimePriceBasedOnLevel[upgradeLevel];	
	}
}
