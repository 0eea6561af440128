/// <summary>
/// Holds the harpoon's stats and prices for upgrade levels 0 to 3. Each getter indexes its table
/// directly with upgradeLevel, so level 2 gives attack 65, ammo 16 and a 2 second reload, and any
/// level outside 0 to 3 throws IndexOutOfRangeException.
/// </summary>
public static class HarpoonGun
{
	private static int[] Attack = {35,50,65,80};
	/// <summary>
	/// Index 0 is never charged, since the shop only buys level + 1, so the dearest step, to level
	/// 3, costs 200.
	/// </summary>
	private static int[] AttackPriceBasedOnLevel = {0,50,100,200};
	
	private static int[] Ammo = {8,12,16,20};
	private static int[] AmmoPriceBasedOnLevel = {0,40,80,160};
	
	private static double[] ReloadTime = { 3,2.5,2,1.5};
	private static int[] ReloadTimePriceBasedOnLevel = {0,40,80,160};
	
	public static int clipSize = 8;
	
	public static int getAttackValue(int upgradeLevel) {
		return Attack [upgradeLevel];
	}
	
	public static int getPriceForAttackValue(int upgradeLevel) {
		return AttackPriceBasedOnLevel [upgradeLevel];
	}
	
	public static int getAmmoValue(int upgradeLevel) {
		return Ammo [upgradeLevel];
	}
	
	public static int getPriceForAmmoValue(int upgradeLevel) {
		return AmmoPriceBasedOnLevel [upgradeLevel];
	}
	
	public static double getReloadTimeValue (int upgradeLevel) {
		return ReloadTime [upgradeLevel];
	}
	
	public static int getPriceForReloadTimeValue (int upgradeLevel) {
		return ReloadTimePriceBasedOnLevel [upgradeLevel];
	}
}
