/// <summary>
/// Static tables of pistol stats and their upgrade prices. Each getter indexes its array by upgrade
/// level, so only levels 0–3 are valid and any other level throws. Level 0 costs nothing for any
/// stat. For example, level 2 gives 91 attack, 20 ammo and a 2-second reload, priced at 160, 120
/// and 120. clipSize is a separate mutable field.
/// </summary>
public static class PistolGun
{
	private static int[] Attack = {45,68,91,114};
	private static int[] AttackPriceBasedOnLevel = {0,80,160,320};
	
	private static int[] Ammo = {10,15,20,25};
	private static int[] AmmoPriceBasedOnLevel = {0,60,120,240};
	
	private static double[] ReloadTime = { 3,2.5,2,1.5};
	private static int[] ReloadTimePriceBasedOnLevel = {0,60,120,240};
	
	public static int clipSize = 10;
	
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
