/*
 * Runs the store page for three special powers. Shield or Mine is bought with gold, and an owned
 * power is raised through levels 1 to 3 with coins. A click handler sets powerType, the texts and
 * the sprites, then ShowBuyOrUpgradePanel shows the buy panel, or loads the power's level and
 * shows the upgrade panel. The shared upgradeLevel field is loaded by UpgradeSpecialPowersData and
 * read by the price, seconds and bar methods, so it must be loaded for the current power before
 * any of them runs.
 */
using UnityEngine;
using System;

public class SpecialPowersUpgradeScript : MonoBehaviour
{
	public GameObject tikMines,tikFreeze,tikShield;
	public TextMesh numberOfSecValue,numberOfSecValueToAdd;
	public GameObject numberOfSecBar1,numberOfSecBar2,numberOfSecBar3;
	public GameObject PowerImage,PowerImageInUpgrade;
	public GameObject PurchasePanel,UpgradePanel,DialogPanel;
	public TextMesh DialogPanelText;
	
	public Constant.Powers powerType;
	
	public TextMesh powerName;
	public TextMesh powerDetail;
	
	
	public TextMesh PowersPrice;
	public TextMesh noOfSecPrice;

	
	/// <summary>
	/// Gold buy prices, indexed 0 Freeze, 1 Shield, 2 Mine, the order the click handlers and
	/// purchase methods use.
	/// </summary>
	int[] PowerPrice;
	/// <summary>
	/// Level of the power last loaded by UpgradeSpecialPowersData; the display and price methods
	/// read this field, not the stored value.
	/// </summary>
	int upgradeLevel;
	// Use this for initialization

	void Start ()
	{
		PowerPrice = Constant.PowerPrice;
		//Setting default power item at the start
		PreferenceManager.setPurchasedPowerItem (Constant.Powers.Freeze);
		
		UpgradeSpecialPowersData (Constant.Powers.Freeze);
	}

	/// <summary>
	/// Loads the stored level before refreshing, so the price, seconds and bars all describe the
	/// same power.
	/// </summary>
	public void UpgradeSpecialPowersData (Constant.Powers powerType)
	{
		upgradeLevel = PreferenceManager.getSpecialPowersUpgradeData (powerType);
		
		UpgradePowersData (powerType);
	}
	
	void upgradeSpecialPowerInfo (Constant.Powers powerType)
	{
		// Price of the next level's seconds upgrade for this power.
		int price = 0;
		//gamecoin values for upgrading power information
		if (powerType.Equals (Constant.Powers.Freeze)) {
			price = FreezeSpecialPower.getNumOfSecPriceValue (upgradeLevel + 1);
		} else 
		if (powerType.Equals (Constant.Powers.Shield)) {
			price = ShieldSpecialPower.getNumOfSecPriceValue (upgradeLevel + 1);
		} else 
		if (powerType.Equals (Constant.Powers.Mine)) {
			price = MineSpecialPower.getNumOfSecPriceValue (upgradeLevel + 1);
		}
		// Coins are spent only when the price is nonzero and within the player's coins, with equal
		// amounts enough; any other case, a zero price included, opens the out-of-cash dialog.
		if (price != 0 && price <= PreferenceManager.GetGameCoins()) {
			PreferenceManager.addGameCoins (-price);
			// Saved before the reload below, so UpgradeSpecialPowersData reads the new level; for
			// example, level 1 becomes 2 and two bars show.
			PreferenceManager.setSpecialPowersUpgradeData (powerType, upgradeLevel + 1);
			GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setGameData ();
			UpgradeSpecialPowersData (powerType);
		} else {
			DialogPanelText.text = "It seems you are out of Cash." + Environment.NewLine + "Do you want to buy Cash?";
			DialogPanel.SetActive(true);
						}
		
	}
	
	
	void UpgradePowersData (Constant.Powers powerType)
	{
		setPriceForPower (powerType);
		
		if (powerType.Equals (Constant.Powers.Freeze)) {
			UpdateFreezeData ();
		} else 
		if (powerType.Equals (Constant.Powers.Shield)) {
			UpdateShieldData ();
		} else 
		if (powerType.Equals (Constant.Powers.Mine)) {
			UpdateMinesData ();
		}
		
		// The bars use the stored level read again here, not the upgradeLevel field.
		UpgradeBarsData (PreferenceManager.getSpecialPowersUpgradeData (powerType));
	}


	void setPriceForPower (Constant.Powers powerType) {
		int price = 0;
		//gamecoin values for upgrading power price
		if (powerType.Equals (Constant.Powers.Freeze)) {
			// No next price exists past level 3, so price stays 0 and the price label is hidden.
			if(upgradeLevel+1<=3)
			price = FreezeSpecialPower.getNumOfSecPriceValue (upgradeLevel + 1);
		} else 
		if (powerType.Equals (Constant.Powers.Shield)) {
			if(upgradeLevel+1<=3)
			price = ShieldSpecialPower.getNumOfSecPriceValue (upgradeLevel + 1);
		} else 
		if (powerType.Equals (Constant.Powers.Mine)) {
			if(upgradeLevel+1<=3)
			price = MineSpecialPower.getNumOfSecPriceValue (upgradeLevel + 1);
		}
		
		if (price > 0) {
			noOfSecPrice.gameObject.SetActive (true);
			noOfSecPrice.text = price.ToString ();
		} else {
			noOfSecPrice.gameObject.SetActive (false);
		}
	}

	void UpdateFreezeData ()
	{
		// Shows the seconds for the current level and, below level 3, the gain from the next
		// level. For example, 5 and 8 seconds show "+3". At level 3 no gain is shown.
		numberOfSecValue.text = FreezeSpecialPower.getNumOfSecValue (upgradeLevel).ToString ();
		//displays the increment value in text next to Sec value
		if(upgradeLevel<3)
		numberOfSecValueToAdd.text = "+" + (FreezeSpecialPower.getNumOfSecValue (upgradeLevel+1) - FreezeSpecialPower.getNumOfSecValue (upgradeLevel)).ToString ();
		else
		numberOfSecValueToAdd.text = "";
	}
	
	
	void UpdateShieldData ()
	{
		// Same steps as UpdateFreezeData, reading the shield seconds table.
		numberOfSecValue.text = ShieldSpecialPower.getNumOfSecValue (upgradeLevel).ToString ();
		if(upgradeLevel<3)
		numberOfSecValueToAdd.text = "+" + (ShieldSpecialPower.getNumOfSecValue (upgradeLevel+1) - ShieldSpecialPower.getNumOfSecValue (upgradeLevel)).ToString ();
		else
		numberOfSecValueToAdd.text = "";
			
	}
	
	void UpdateMinesData ()
	{
		numberOfSecValue.text = MineSpecialPower.getNumOfSecValue (upgradeLevel).ToString ();
		if(upgradeLevel<3)
		numberOfSecValueToAdd.text = "+" + (MineSpecialPower.getNumOfSecValue (upgradeLevel+1) - MineSpecialPower.getNumOfSecValue (upgradeLevel)).ToString ();
		else
		numberOfSecValueToAdd.text = "";
			
	}
	
	/// <summary>
	/// Levels 1 to 3 set that many bars, from the first, to sprite 11 and the rest to sprite 7; any
	/// other value, such as 0, sets all three to sprite 7. Level 2 gives 11, 11, 7.
	/// </summary>
	void UpgradeBarsData (int noOfSecBar)
	{
		if (noOfSecBar == 1) {
			numberOfSecBar1.GetComponent<tk2dSprite> ().SetSprite (11);
			numberOfSecBar2.GetComponent<tk2dSprite> ().SetSprite (7);
			numberOfSecBar3.GetComponent<tk2dSprite> ().SetSprite (7);
	
		}
		else if(noOfSecBar==2)
		{
			numberOfSecBar1.GetComponent<tk2dSprite>().SetSprite(11);
			numberOfSecBar2.GetComponent<tk2dSprite>().SetSprite(11);
			numberOfSecBar3.GetComponent<tk2dSprite>().SetSprite(7);
		}
		else if(noOfSecBar==3)
		{
			numberOfSecBar1.GetComponent<tk2dSprite>().SetSprite(11);
			numberOfSecBar2.GetComponent<tk2dSprite>().SetSprite(11);
			numberOfSecBar3.GetComponent<tk2dSprite>().SetSprite(11);
		}
		else
		{
			numberOfSecBar1.GetComponent<tk2dSprite>().SetSprite(7);
			numberOfSecBar2.GetComponent<tk2dSprite>().SetSprite(7);
			numberOfSecBar3.GetComponent<tk2dSprite>().SetSprite(7);
		}

	}
	
	
	
	
	void FreezePowerClicked ()
	{
		hideAllTiks ();
		tikFreeze.SetActive (true);
		
		powerName.text = "Freeze Wave";
		powerDetail.text = "Special weapon to freeze " + Environment.NewLine + "the underwater attack.";
		// Stores the enum name, here "Freeze", as a string.
		Constant.selectedPowerName = Constant.Powers.Freeze.ToString ();
		
		PowerImage.GetComponent<tk2dSprite> ().SetSprite (5);
		PowerImageInUpgrade.GetComponent<tk2dSprite> ().SetSprite (5);
		
		// Hides the gun store's panels through the StorePurchaseGunScript on the object named
		// Panel before this power's panel is shown.
		GameObject.Find ("Panel").GetComponent<StorePurchaseGunScript> ().hideAllPnales ();
		
		//Setting the purchase item to freeze power
		PreferenceManager.setPurchasedPowerItem (Constant.Powers.Freeze);
		
		powerType = Constant.Powers.Freeze;
		PowersPrice.text = PowerPrice [0].ToString ();
		ShowBuyOrUpgradePanel ();
		
	}
	
	void ShieldPowerClicked ()
	{
		hideAllTiks ();
		tikShield.SetActive (true);
		
		PowerImage.GetComponent<tk2dSprite> ().SetSprite (23);
		
		powerName.text = "Shield";
		Constant.selectedPowerName = Constant.Powers.Shield.ToString ();
		powerDetail.text = "Unbreachable defence " + Environment.NewLine + "against death";
		PowerImageInUpgrade.GetComponent<tk2dSprite> ().SetSprite (23);
		
		
		GameObject.Find ("Panel").GetComponent<StorePurchaseGunScript> ().hideAllPnales ();
		
		powerType = Constant.Powers.Shield;
		PowersPrice.text = PowerPrice [1].ToString ();
		ShowBuyOrUpgradePanel ();
	}
	
	void MinesPowerClicked ()
	{
		hideAllTiks ();
		tikMines.SetActive (true);
		
		PowerImage.GetComponent<tk2dSprite> ().SetSprite (17);
		Constant.selectedPowerName = Constant.Powers.Mine.ToString ();
		
		powerName.text = "Mines";
		powerDetail.text = "Underwater Minefield makes" + Environment.NewLine +
             " you unreachable for your" + Environment.NewLine +
             " enemy";
		
		PowerImageInUpgrade.GetComponent<tk2dSprite> ().SetSprite (17);
		
		GameObject.Find ("Panel").GetComponent<StorePurchaseGunScript> ().hideAllPnales ();
		
		powerType = Constant.Powers.Mine;
		PowersPrice.text = PowerPrice [2].ToString ();
		ShowBuyOrUpgradePanel ();
	}
	
	void hideAllTiks ()// This method hides the check mark of all the items in store
	{
	
		tikFreeze.SetActive (false);
		
		tikMines.SetActive (false);
		
		tikShield.SetActive (false);
		
	}
	
	
	/// <summary>
	/// A purchase key of "NO" means the power is not bought yet; any other value counts as owned
	/// and loads the upgrade view.
	/// </summary>
	void ShowBuyOrUpgradePanel ()
	{
	
		PowerImage.SetActive (true);
		powerDetail.gameObject.SetActive (true);
		powerName.gameObject.SetActive (true);
	
		string key = PreferenceManager.getPurchasedPowerItem (powerType);
	
		if (key.Equals ("NO")) {
			UpgradePanel.SetActive (false);
			PurchasePanel.SetActive (true);
		} else {
			UpgradeSpecialPowersData (powerType);
			PurchasePanel.SetActive (false);
			UpgradePanel.SetActive (true);
		}
	}
	
	/// <summary>
	/// Freeze has no branch here; Start and FreezePowerClicked record it as purchased.
	/// </summary>
	void BuySpecialPowerButtonAction ()
	{
		string key = PreferenceManager.getPurchasedPowerItem (powerType);
		if (key.Equals ("NO")) {
		
			if (powerType.Equals (Constant.Powers.Shield)) {
				PurchaseShield ();
			} else if (powerType.Equals (Constant.Powers.Mine)) {
				PurchaseMine ();
			} 
		
		}
	
	}

	void PurchaseShield ()
	{
		
		// Gold must cover the Shield price, and equal amounts are enough. On success the
		// overlay-shield object is found and hidden.
		if (PowerPrice [1] <= PreferenceManager.GetGameGold ()) {
			purchaseSpecialPowerAndUpdateText (1, Constant.Powers.Shield);
			GameObject.Find("overlay-shield").SetActive(false);	

		} else {
			DialogPanelText.text = "It seems you are out of Gold." + Environment.NewLine + "Do you want to buy Gold?";
			DialogPanel.SetActive(true);
		}
		
	}
	
	void OnUpgradeSpecialPowersButtonAction ()
	{
		// Upgrades stop at stored level 3, so upgradeSpecialPowerInfo only asks for prices of
		// levels 1 to 3.
		if (PreferenceManager.getSpecialPowersUpgradeData (powerType) < 3) {
			upgradeSpecialPowerInfo (powerType);
		}
		
	}
	void PurchaseMine ()
	{
		
		if (PowerPrice [2] <= PreferenceManager.GetGameGold ()) {
			purchaseSpecialPowerAndUpdateText (2, Constant.Powers.Mine);
			GameObject.Find("overlay-mine").SetActive(false);		
		} else {
			DialogPanelText.text = "It seems you are out of Gold." + Environment.NewLine + "Do you want to buy Gold?";
			DialogPanel.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// i picks the gold price from PowerPrice. Gold is taken and ownership saved before the top bar
	/// refresh and the level load, so both read the new state; then the buy panel is swapped for
	/// the upgrade panel.
	/// </summary>
	void purchaseSpecialPowerAndUpdateText (int i, Constant.Powers powerType)
	{
		PreferenceManager.addGameGold (-PowerPrice [i]);

		PreferenceManager.setPurchasedPowerItem (powerType);
		
		GameObject.Find ("TopBar").GetComponent<TopBarScript> ().setGameData();
		UpgradeSpecialPowersData (powerType);
		PurchasePanel.SetActive (false);
		UpgradePanel.SetActive (true);
	}
	
	/// <summary>
	/// Public entry that hides every part of this power page, an open dialog included.
	/// </summary>
	public void hideAllPanels ()
	{
		PowerImage.SetActive (false);
		powerDetail.gameObject.SetActive (false);
		powerName.gameObject.SetActive (false);
		PurchasePanel.SetActive (false);
		UpgradePanel.SetActive (false);
		DialogPanel.SetActive (false);
		
	}
}
