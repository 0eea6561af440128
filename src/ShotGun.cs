/// <summary>
/// Same layout as PistolGun: levels 0 to 3, with level 0 priced at 0.
/// </summary>
public static class ShotGun
{
	private static int[] Attack = {360,410,460,510};
	private static int[] AttackPriceBasedOnLevel = {0,5000,10000,15000};
	
	private static int[] Ammo = {8,11,14,17};
	private static int[] AmmoPriceBasedOnLevel = {0,4000,5400,6800};
	
	/// <summary>
	/// Reload values fall 0.1 per level; ammo and reload upgrades share the same prices.
	/// </summary>
	private static double[] ReloadTime = { 1,0.9,0.8,0.7};
	private static int[] ReloadTimePriceBasedOnLevel = {0,4000,5400,6800};
	
	/// <summary>
	/// Equals the level-0 Ammo value but is not read from the Ammo table.
	/// </summary>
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
