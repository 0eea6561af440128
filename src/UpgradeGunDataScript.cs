/*
 * Six delegate tables map each Constant.Gun slot to that gun's stat and price getters.
 * upgradeGunData reads the three stored levels and fills the texts. Each upgrade method checks the
 * level, charges the next level's price through buyWithCoins, saves level + 1 and then redraws the
 * panel.
 */
using UnityEngine;
using System;

/// <summary>
/// The upgrade panel of the gun shop: shows a gun's attack, ammo and reload values with the price
/// of their next level, and buys that level with game coins, from level 0 up to level 3.
/// </summary>
public class UpgradeGunDataScript : MonoBehaviour
{
	public TextMesh attackValue, ammoValue, reloadTimeValue;
	public TextMesh attackPrice, ammoPrice, reloadTimePrice;
	public GameObject DialogPanel;
	public TextMesh DialogPanelText;

	// Tables by the Constant.Gun order.
	static readonly Func<int, int>[] Attack = { HarpoonGun.getAttackValue, PistolGun.getAttackValue, SubMachineGun.getAttackValue, AssaultRifle.getAttackValue, ShotGun.getAttackValue, AutomaticShotGun.getAttackValue };
	static readonly Func<int, int>[] AttackPrice = { HarpoonGun.getPriceForAttackValue, PistolGun.getPriceForAttackValue, SubMachineGun.getPriceForAttackValue, AssaultRifle.getPriceForAttackValue, ShotGun.getPriceForAttackValue, AutomaticShotGun.getPriceForAttackValue };
	static readonly Func<int, int>[] Ammo = { HarpoonGun.getAmmoValue, PistolGun.getAmmoValue, SubMachineGun.getAmmoValue, AssaultRifle.getAmmoValue, ShotGun.getAmmoValue, AutomaticShotGun.getAmmoValue };
	static readonly Func<int, int>[] AmmoPrice = { HarpoonGun.getPriceForAmmoValue, PistolGun.getPriceForAmmoValue, SubMachineGun.getPriceForAmmoValue, AssaultRifle.getPriceForAmmoValue, ShotGun.getPriceForAmmoValue, AutomaticShotGun.getPriceForAmmoValue };
	static readonly Func<int, double>[] ReloadTime = { HarpoonGun.getReloadTimeValue, PistolGun.getReloadTimeValue, SubMachineGun.getReloadTimeValue, AssaultRifle.getReloadTimeValue, ShotGun.getReloadTimeValue, AutomaticShotGun.getReloadTimeValue };
	static readonly Func<int, int>[] ReloadTimePrice = { HarpoonGun.getPriceForReloadTimeValue, PistolGun.getPriceForReloadTimeValue, SubMachineGun.getPriceForReloadTimeValue, AssaultRifle.getPriceForReloadTimeValue, ShotGun.getPriceForReloadTimeValue, AutomaticShotGun.getPriceForReloadTimeValue };

	public void upgradeGunData(Constant.Gun gun)
	{
		// The enum value is the table slot, so the table order must follow Constant.Gun; for
		// example, Pistol picks slot 1.
		int g = (int)gun;
		int attackLevel = PreferenceManager.getAttackUpgradeData(gun);
		int ammoLevel = PreferenceManager.getAmmoUpgradeData(gun);
		int reloadLevel = PreferenceManager.getReloadTimeUpgradeData(gun);
		attackValue.text = Attack[g](attackLevel).ToString();
		ammoValue.text = Ammo[g](ammoLevel).ToString();
		reloadTimeValue.text = ReloadTime[g](reloadLevel).ToString() + "s";
		// Each price text shows the cost of the next level, not the current one: at attack level 1
		// the harpoon shows 100.
		attackPrice.text = nextPrice(AttackPrice[g], attackLevel);
		ammoPrice.text = nextPrice(AmmoPrice[g], ammoLevel);
		reloadTimePrice.text = nextPrice(ReloadTimePrice[g], reloadLevel);
	}

	// Past level 3 there is no next price.
	string nextPrice(Func<int, int> price, int level)
	{
		// Level 3 is the top, so price(level + 1) is never asked for index 4, which the harpoon's
		// four-entry tables do not have.
		return level < 3 ? price(level + 1).ToString() : "MAX";
	}

	public void upgradeAttackData(Constant.Gun gun)
	{
		int level = PreferenceManager.getAttackUpgradeData(gun);
		// The level check comes first, so && skips buyWithCoins and its dialog when the stat is
		// already at level 3.
		if (level < 3 && buyWithCoins(AttackPrice[(int)gun](level + 1)))
		{
			// The new level is saved only after the coins are taken; the redraw then shows the new
			// value and the next price.
			PreferenceManager.setAttackUpgradeData(gun, level + 1);
			upgradeGunData(gun);
		}
	}

	public void upgradeAmmoData(Constant.Gun gun)
	{
		int level = PreferenceManager.getAmmoUpgradeData(gun);
		if (level < 3 && buyWithCoins(AmmoPrice[(int)gun](level + 1)))
		{
			PreferenceManager.setAmmoUpgradeData(gun, level + 1);
			upgradeGunData(gun);
		}
	}

	public void upgradeReloadTimeData(Constant.Gun gun)
	{
		int level = PreferenceManager.getReloadTimeUpgradeData(gun);
		if (level < 3 && buyWithCoins(ReloadTimePrice[(int)gun](level + 1)))
		{
			PreferenceManager.setReloadTimeUpgradeData(gun, level + 1);
			upgradeGunData(gun);
		}
	}

	/// <summary>
	/// Takes the price from the game coins and refreshes the top bar; too few coins opens the
	/// buy-Cash dialog instead.
	/// </summary>
	bool buyWithCoins(int price)
	{
		// A price equal to the balance is accepted and leaves 0 coins.
		if (price <= PreferenceManager.GetGameCoins())
		{
			// Adding a negative amount deducts the price; for example, 150 coins and a price of
			// 100 leave 50.
			PreferenceManager.addGameCoins(-price);
			// The top bar rereads coins from PreferenceManager, so this refresh must come after
			// the deduction.
			GameObject.Find("TopBar").GetComponent<TopBarScript>().setGameData();
			return true;
		}
		DialogPanelText.text = "It seems you are out of Cash." + Environment.NewLine + "Do you want to buy Cash?";
		// Returning false leaves the stored level unchanged.
		DialogPanel.SetActive(true);
		return false;
	}
}
