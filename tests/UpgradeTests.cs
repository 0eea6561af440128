/*
 * Covers the upgrade screen: buying guns with gold, upgrading attack, ammo and reload with coins
 * up to level three, the out-of-gold and out-of-cash dialogs, health and energy refills before a
 * level, and special powers. Player builds prefs with every tutorial marked played, and
 * OnUpgradeScreen opens level 1's upgrade screen from the level menu; other test classes reuse
 * both.
 */
using System.Collections.Generic;
using Xunit;

public class GunShopTests
{
	// Tutorials played, so every upgrade button responds.
	public static Dictionary<string, string> Player(string gold, string coins, string health = "100", string fuel = "1")
	{
		// Values are strings because they are stored as saved prefs.
		return new Dictionary<string, string> {
			{ "Tutorial1", "1" }, { "Tutorial-1", "1" }, { "Tutorial-2", "1" }, { "Tutorial-3", "1" },
			{ "GAME_GOLD", gold }, { "COINS", coins }, { "PLAYER_HEALTH", health }, { "FULE_VALUE", fuel } };
	}

	public static Game OnUpgradeScreen(Dictionary<string, string> prefs)
	{
		Game game = Game.OnLevelMenu(prefs);
		// 160 300 is level 1's button; PlayTests.InLevel steps 120 to the right for each level.
		game.Do("touch 160 300", "send LevelMenu LevelButtonPress", "release");
		game.Scene("UpgradeScene");
		return game;
	}

	[Fact]
	public void GunsAreBoughtWithGoldUpgradedWithCoinsAndNextOpensTheLevel()
	{
		using (Game game = OnUpgradeScreen(Player("100", "1000", "40")))
		{
			Assert.Contains("active=True", game.Show("equipped"));
			game.Do("press Pistol");
			Assert.Contains("text=\"50\"", game.Show("GunPrice"));
			game.Do("press GunBuyButton");
			// 100 gold minus the pistol's 50.
			Assert.Contains("text=\"50\"", game.Show("gold"));
			Assert.Contains("text=\"45\"", game.Show("attackValue"));
			game.Do("press attackBtn", "press AmmoBtn", "press ReloadBtn");
			Assert.Contains("text=\"68\"", game.Show("attackValue"));
			Assert.Contains("text=\"15\"", game.Show("ammoValue"));
			Assert.Contains("text=\"2.5s\"", game.Show("reloadTimeValue"));
			// The three pistol upgrades cost 200 of the 1000 coins.
			Assert.Contains("coins=800", game.State());
			game.Do("press Assault", "press GunBuyButton");
			Assert.Contains("out of Gold", game.Show("DialogPanelText"));
			game.Do("press DialogPanelNo", "press refillHealthButton", "press RefillPanelHealthButton");
			// The health refill costs 100 coins and brings health from 40 to 100.
			Assert.Contains("coins=700 gold=50 fuel=1.000 health=100", game.State());
			game.Do("press NextButton");
			game.Scene("lvl1");
			// Starting the level spent 0.1 fuel.
			Assert.Contains("fuel=0.900", game.State());
			Assert.Contains("Pistol", game.Prefs()["GUNSPistol"]);
		}
	}

	[Fact]
	public void UpgradesStopAtLevelThreeAndPriceTheNextLevel()
	{
		using (Game game = OnUpgradeScreen(Player("0", "1000")))
		{
			Assert.Contains("text=\"50\"", game.Show("attackPrice"));
			game.Do("press attackBtn");
			Assert.Contains("text=\"100\"", game.Show("attackPrice"));
			game.Do("press attackBtn");
			Assert.Contains("text=\"200\"", game.Show("attackPrice"));
			game.Do("press attackBtn");
			Assert.Contains("text=\"MAX\"", game.Show("attackPrice"));
			Assert.Contains("sprite=6/", game.Show("attackBtn"));
			// 1000 minus 50, 100 and 200.
			Assert.Contains("coins=650", game.State());
			game.Do("press attackBtn");
			// A press at MAX takes nothing.
			Assert.Contains("coins=650", game.State());
			Assert.Contains("text=\"80\"", game.Show("attackValue"));
			Assert.Equal("3", game.Prefs()["GUNS_UPGRADE_ATTACkHarpoonGun"]);
		}
	}

	[Fact]
	public void TooFewCoinsOpensTheBuyCashDialogAndTakesNothing()
	{
		// 30 coins are below the first attack price of 50.
		using (Game game = OnUpgradeScreen(Player("0", "30")))
		{
			game.Do("press attackBtn");
			Assert.Contains("out of Cash", game.Show("DialogPanelText"));
			Assert.Contains("coins=30", game.State());
			// 35 is the harpoon's base attack, unchanged.
			Assert.Contains("text=\"35\"", game.Show("attackValue"));
			game.Do("press DialogPanelYes");
			game.Scene("Store");
		}
	}

	[Fact]
	public void NextAsksForHealthBeforeEnergyAndSpendsNoFuelWithoutThem()
	{
		// With health 0 and fuel 0.05, the health box comes before the energy dialog.
		using (Game game = OnUpgradeScreen(Player("150", "0", "0", "0.05")))
		{
			game.Do("press NextButton");
			Assert.Contains("active=True", game.Show("RefillHealthBox"));
			Assert.Contains("active=False", game.Show("PurchaseEnergyDialog"));
			game.Do("press RefillHealthBoxNo");
			game.Do("send Panel onRefillPanelHealthPressed");
			// With 0 coins the health refill opens the out of Cash dialog.
			Assert.Contains("out of Cash", game.Show("DialogPanelText"));
		}
		using (Game game = OnUpgradeScreen(Player("150", "0", "50", "0.05")))
		{
			game.Do("press NextButton");
			Assert.Contains("active=True", game.Show("PurchaseEnergyDialog"));
			game.Do("press PurchaseEnergyDialogYes");
			// Energy costs 100 gold, fills the tank and keeps the game on the upgrade screen.
			Assert.Contains("gold=50 fuel=1.000", game.State());
			Assert.Contains("scene=UpgradeScene", game.State());
			game.Do("press SubMachine", "press GunBuyButton");
			Assert.Contains("out of Gold", game.Show("DialogPanelText"));
			Assert.Contains("gold=50", game.State());
		}
	}
}

/// <summary>
/// Freeze is owned from the start; shield and mine are bought with gold, and their seconds are
/// upgraded with coins.
/// </summary>
public class SpecialPowerShopTests
{
	[Fact]
	public void FreezeIsOwnedShieldAndMineAreBoughtWithGoldAndUpgradedWithCoins()
	{
		using (Game game = GunShopTests.OnUpgradeScreen(GunShopTests.Player("300", "5000")))
		{
			Assert.Contains("active=True", game.Show("overlay-shield"));
			game.Do("press Freeze");
			Assert.Contains("text=\"5\"", game.Show("numberOfSecValue"));
			game.Do("press UpgradePowerButton");
			Assert.Contains("text=\"7\"", game.Show("numberOfSecValue"));
			Assert.Contains("sprite=11/", game.Show("numberOfSecBar1"));
			// Freeze's first upgrade costs 1500 of the 5000 coins and adds 2 seconds.
			Assert.Contains("coins=3500", game.State());
			game.Do("press Shield");
			Assert.Contains("text=\"100\"", game.Show("PowersPrice"));
			game.Do("press BuyPowerButton");
			Assert.Contains("active=False", game.Show("overlay-shield"));
			Assert.Contains("text=\"5\"", game.Show("numberOfSecValue"));
			game.Do("press UpgradePowerButton");
			Assert.Contains("text=\"7\"", game.Show("numberOfSecValue"));
			game.Do("press Mines", "press BuyPowerButton");
			Assert.Contains("active=False", game.Show("overlay-mine"));
			Assert.Contains("text=\"10\"", game.Show("numberOfSecValue"));
			// The shield upgrade cost 900 (3500 to 2600), and the shield's 100 and the mine's 150
			// gold take 300 down to 50.
			Assert.Contains("coins=2600 gold=50", game.State());
			game.Do("press Shield", "press UpgradePowerButton", "press UpgradePowerButton");
			Assert.Contains("out of Cash", game.Show("DialogPanelText"));
			// The next shield upgrade costs 1800, and the one after finds 800 too few and takes
			// nothing.
			Assert.Contains("coins=800", game.State());
			Assert.Equal("2", game.Prefs()["SPECIAL_POWER_UPGRADEShield"]);
		}
	}
}
