using UnityEngine;

/// <summary>
/// Freeze length in seconds by level 0 to 3; for example, level 2 freezes for 9 seconds and costs
/// 3000.
/// </summary>
public static class FreezeSpecialPower
{
	//various value possibilities per upgrade level
	static int[] NumOfSec       = new int[4]{5,7,9,11};
	//various price possibilities per upgrade value (for each upgrade level)
	static int[] NumOfSecPriceBasedOnLevel         = new int[4]{0,1500,3000,6000};
	
	
	public static int getNumOfSecValue(int upgradeLevel)
	{
		return NumOfSec[upgradeLevel];	
	}
	//get the price for paticular value based on the upgrade level
	public static int getNumOfSecPriceValue(int upgradeLevel)
	{
		return NumOfSecPriceBasedOnLevel[upgradeLevel];	
	}

}
