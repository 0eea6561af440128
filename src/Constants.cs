/// <summary>
/// Constants.
/// </summary>
public static class Constants
{
	/// <summary>
	/// The unique in-app ID (SKU) of the "Refill Bullets" product.
	/// </summary>
	public const string InAppID_RefillBullets = "fs.noads";
	
	/// <summary>
	/// The unique in-app ID (SKU) of the "Remove Ads" product.
	/// </summary>
	public const string InAppID_AdRemoval = "fs.noads";

	/// <summary>
	/// The unique in-app ID (SKU) of the "cash1" product.
	/// </summary>
	public const string InAppID_Cash1 = "fs0001";

	/// <summary>
	/// The unique in-app ID (SKU) of the "cash2" product.
	/// </summary>
	public const string InAppID_Cash2 = "fs0002";

	/// <summary>
	/// The unique in-app ID (SKU) of the "cash3" product.
	/// </summary>
	public const string InAppID_Cash3 = "fs0003";

	/// <summary>
	/// The unique in-app ID (SKU) of the "cash4" product.
	/// </summary>
	public const string InAppID_Cash4 = "fs0004";

	/// <summary>
	/// The unique in-app ID (SKU) of the "cash5" product.
	/// </summary>
	public const string InAppID_Cash5 = "fs0005";

	/// <summary>
	/// The unique in-app ID (SKU) of the "cash6" product.
	/// </summary>
	public const string InAppID_Cash6 = "fs0006";

	/// <summary>
	/// The unique in-app ID (SKU) of the "Gold1" product.
	/// </summary>
	public const string InAppID_Gold1 = "fs0007";

	/// <summary>
	/// The unique in-app ID (SKU) of the "Gold2" product.
	/// </summary>
	public const string InAppID_Gold2 = "fs0008";

	/// <summary>
	/// The unique in-app ID (SKU) of the "Gold3" product.
	/// </summary>
	public const string InAppID_Gold3 = "fs0009";

	/// <summary>
	/// The unique in-app ID (SKU) of the "Gold4" product.
	/// </summary>
	public const string InAppID_Gold4 = "fs0010";

	/// <summary>
	/// The unique in-app ID (SKU) of the "Gold5" product.
	/// </summary>
	public const string InAppID_Gold5 = "fs0011";

	/// <summary>
	/// The unique in-app ID (SKU) of the "Gold6" product.
	/// </summary>
	public const string InAppID_Gold6 = "fs0012";

	/// <summary>
	/// The amount granted by the "cash1" product.
	/// </summary>
	public const int Cash1 = 2500;

	/// <summary>
	/// The amount granted by the "cash2" product.
	/// </summary>
	public const int Cash2 = 7500;

	/// <summary>
	/// The amount granted by the "cash3" product.
	/// </summary>
	public const int Cash3 = 17500;

	/// <summary>
	/// The amount granted by the "cash4" product.
	/// </summary>
	public const int Cash4 = 37500;

	/// <summary>
	/// The amount granted by the "cash5" product.
	/// </summary>
	public const int Cash5 = 75000;

	/// <summary>
	/// The amount granted by the "cash6" product.
	/// </summary>
	public const int Cash6 = 160000;

	/// <summary>
	/// The amount granted by the "Gold1" product.
	/// </summary>
	public const int Gold1 = 60;

	/// <summary>
	/// The amount granted by the "Gold2" product.
	/// </summary>
	public const int Gold2 = 160;

	/// <summary>
	/// The amount granted by the "Gold3" product.
	/// </summary>
	public const int Gold3 = 425;

	/// <summary>
	/// The amount granted by the "Gold4" product.
	/// </summary>
	public const int Gold4 = 750;

	/// <summary>
	/// The amount granted by the "Gold5" product.
	/// </summary>
	public const int Gold5 = 1600;

	/// <summary>
	/// The amount granted by the "Gold6" product.
	/// </summary>
	public const int Gold6 = 4250;

	/// <summary>
	/// Cash amounts, in the same order as InAppPriceForCash, so the same index gives the amount and
	/// its price.
	/// </summary>
	public static readonly int[] InAppItemsForCash = 
	{
		Cash1,
		Cash2,
		Cash3,
		Cash4,
		Cash5,
		Cash6,
	};
	
	/// <summary>
	/// Gold amounts, in the same order as InAppPriceForGold.
	/// </summary>
	public static readonly int[] InAppItemsForGold = 
	{
		Gold1,
		Gold2,
		Gold3,
		Gold4,
		Gold5,
		Gold6,
	};
	
	/// <summary>
	/// Example: index 2 pairs Cash3, 17500, with 6.99.
	/// </summary>
	public static readonly double[] InAppPriceForCash = 
	{
		0.99,
		2.99,
		6.99,
		11.99,
		24.99,
		49.99,
	};

	/// <summary>
	/// Gold uses the same price ladder as cash; index 2 pairs Gold3, 425, with 6.99.
	/// </summary>
	public static readonly double[] InAppPriceForGold = 
	{
		0.99,
		2.99,
		6.99,
		11.99,
		24.99,
		49.99,
	};
}
