/// <summary>
/// Shield duration in seconds and its price for upgrade levels 0–3. Level 0 lasts 5 s and costs
/// nothing.
/// </summary>
public static class ShieldSpecialPower
{
	private static int[] NumOfSec = {5,7,9,11};
	private static int[] NumOfSecPriceBasedOnLevel = {0,900,1800,3600};

	
	public static int getNumOfSecValue(int upgradeLevel) {
		return NumOfSec[upgradeLevel];
	}
	
	public static int getNumOfSecPriceValue(int upgradeLevel) {
		return NumOfSecPriceBasedOnLevel [upgradeLevel];
	}

}
