/// <summary>
/// Holds four-entry upgrade tables for the submachine gun, indexed by level 0 to 3. Each getter
/// returns its table's entry, and a level outside 0 to 3 throws IndexOutOfRangeException. Level 0
/// costs 0 in every price table.
/// </summary>
public static class SubMachineGun
{
	private static int[]Attack={40,60,80,100};
	private static int[] AttackPriceBasedOnLevel={0,500,1000,2000};
	
	private static int[]Ammo={60,70,80,90};
	private static int[] AmmoPriceBasedOnLevel={0,400,550,650};
	
	/// <summary>
	/// Reload time drops by 0.4 seconds per level, from 2.2 to 1.0.
	/// </summary>
	private static double[]ReloadTime={2.2,1.8,1.4,1.0};
	private static int[] ReloadTimePriceBasedOnLevel={0,400,550,650};
	
	public static int clipSize=60;
	
	public static int getAttackValue(int upgradeLevel)
	{	
		return Attack[upgradeLevel];
	}
	
	public static int getPriceForAttackValue(int upgradeLevel)
	{	
		return AttackPriceBasedOnLevel[upgradeLevel];
	}
	
	public static int getAmmoValue(int upgradeLevel)
	{	
				return Ammo[upgradeLevel];
	}
	
	public static int getPriceForAmmoValue(int upgradeLevel)
	{	
			 return AmmoPriceBasedOnLevel[upgradeLevel];
	}
	
	public static double getReloadTimeValue(int upgradeLevel)
	{
		return ReloadTime[upgradeLevel];
	}
	
	
	public static int getPriceForReloadTimeValue(int upgradeLevel)
	{
		return ReloadTimePriceBasedOnLevel[upgradeLevel];
	}
}
