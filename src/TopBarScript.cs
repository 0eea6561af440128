using UnityEngine;

/// <summary>
/// The top bar of the menus: coins, gold and the fuel tank.
/// </summary>
public class TopBarScript : MonoBehaviour
{
	public TextMesh coinsText;
	public TextMesh goldText;
	public TextMesh fuelText;
	public GameObject fuelBar;

	void Start()
	{
		setGameData();
	}

	public void setGameData()
	{
		coinsText.text = PreferenceManager.GetGameCoins().ToString();
		goldText.text = PreferenceManager.GetGameGold().ToString();
		updateFuelData();
	}

	/// <summary>
	/// The bar's width is the tank's fraction; the text shows it out of 100.
	/// </summary>
	public void updateFuelData()
	{
		float fuel = PreferenceManager.getFuelValue();
		fuelText.text = ((int)(fuel * 100)).ToString() + "/100";
		fuelBar.transform.localScale = new Vector3(fuel, 1, 1);
	}
}
