/*
 * Duration in seconds and price for mine upgrade levels 0 to 3; level 2 lasts 30 seconds and costs
 * 2400.
 */
using UnityEngine;

public static class MineSpecialPower{

	static int[] NumOfSec=new int[]{10,20,30,40};
	static int[] NumOfSecPriceBasedOnLevel=new int[]{0,1200,2400,3600};

	/// <summary>
	/// A level outside 0 to 3 throws IndexOutOfRangeException.
	/// </summary>
	public static int getNumOfSecValue(int upgradeLevel){
		return NumOfSec[upgradeLevel];
	}
	public static int getNumOfSecPriceValue(int upgradeLevel){
		return NumOfSecPriceBasedOnLevel[upgradeLevel];
	}
}
