/*
 * Checks that fuel refills from the saved close time and during play, that coins, health and
 * upgrades survive a restart, and that analytics, ad and achievement events reach the output, with
 * no ad events once ADS_REMOVED is saved. Each test seeds prefs, drives a Game with text commands
 * and reads back its State, Output or Prefs.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class FuelTests
{
	[Fact]
	public void TheTankFillsWhileClosedAndTheNotificationServiceIsToldWhenItWillBeFull()
	{
		Dictionary<string, string> prefs = new Dictionary<string, string> {
			{ "FULE_VALUE", "0.5" }, { "GAME_CLOSE_TIME", DateTime.Now.AddSeconds(-120).ToString() } };
		using (Game game = Game.OnMainMenu(prefs))
		{
			game.Do("pause");
			// About 30 units of fuel are missing, 6 seconds each (600 for the whole tank), in milliseconds.
			string exit = game.WaitFor("MainActivity.appExit(", 2);
			// The delay is the first appExit argument, and refill running before the pause keeps
			// it a little under 180000.
			int milliseconds = int.Parse(System.Text.RegularExpressions.Regex.Match(exit, @"appExit\((\d+),").Groups[1].Value);
			Assert.InRange(milliseconds, 170000, 180000);
			// Only output written after resume is searched for StopService.
			int from = game.Output.Split('\n').Length - 1;
			game.Do("resume");
			game.WaitFor("MainActivity.StopService()", 2, from);
			game.Do("press Play");
			game.Scene("LevelMenu");
			game.Do("touch 160 300", "send LevelMenu LevelButtonPress", "release");
			game.Scene("UpgradeScene");
			double fuel = Fuel(game.State());
			Assert.InRange(fuel, 0.69, 0.73);
			// The label truncates, so 0.712 shows 71/100.
			Assert.Contains("text=\"" + (int)(fuel * 100) + "/100\"", game.Show("fuel"));
			game.Do("press NextButton");
			game.Scene("lvl1");
			// Starting a level spends a tenth of the tank.
			Assert.InRange(Fuel(game.State()), fuel - 0.101, fuel - 0.09);
		}
	}

	[Fact]
	public void TheTankFillsOverTimeWhereATopBarShowsIt()
	{
		Dictionary<string, string> prefs = GunShopTests.Player("0", "0", "100", "0.5");
		using (Game game = GunShopTests.OnUpgradeScreen(prefs))
		{
			double before = Fuel(game.State());
			game.Wait(3);
			double after = Fuel(game.State());
			// Three seconds at 6 seconds per hundredth add 0.005.
			Assert.InRange(after - before, 0.004, 0.007);
		}
	}

	static double Fuel(string state)
	{
		// Invariant culture lets the dot parse in any locale; with no match the group is empty and
		// double.Parse throws.
		return double.Parse(System.Text.RegularExpressions.Regex.Match(state, "fuel=([0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
	}
}

public class ProgressTests
{
	[Fact]
	public void ProgressIsKeptBetweenLaunches()
	{
		Game game = GunShopTests.OnUpgradeScreen(GunShopTests.Player("200", "1000", "60"));
		game.Do("press Pistol", "press GunBuyButton", "press attackBtn", "press Shield", "press BuyPowerButton", "press NextButton");
		game.Scene("lvl1");
		string before = game.State();
		using (Game again = game.Restart())
		{
			again.Scene("MainMenu", 10);
			string after = again.State();
			Assert.Equal(Between(before, "coins=", " fuel"), Between(after, "coins=", " fuel"));
			Assert.Equal(Between(before, "health=", " kills"), Between(after, "health=", " kills"));
			again.Do("press Play");
			again.Scene("LevelMenu");
			again.Do("touch 160 300", "send LevelMenu LevelButtonPress", "release");
			again.Scene("UpgradeScene");
			again.Do("press Pistol");
			// 68 is the pistol's attack after one upgrade, so both the purchase and the upgrade
			// came back after the restart.
			Assert.Contains("text=\"68\"", again.Show("attackValue"));
			Assert.Contains("active=False", again.Show("overlay-shield"));
			Assert.Contains("active=True", again.Show("overlay-mine"));
		}
	}

	static string Between(string s, string from, string to)
	{
		int start = s.IndexOf(from);
		// Keeps the from label, e.g. "coins=1000"; throws if a marker is missing or to comes
		// before from.
		return s.Substring(start, s.IndexOf(to) - start);
	}
}

public class ServiceTests
{
	[Fact]
	public void AnalyticsAdsAndAchievementsReachTheirServicesAndNoAdOnceRemoved()
	{
		using (Game game = GunShopTests.OnUpgradeScreen(GunShopTests.Player("200", "0")))
		{
			game.Do("press Pistol", "press GunBuyButton");
			game.WaitFor("[achievements] YOUR_ACHIEVEMENT_ID_FIRST_GUN", 2);
			Assert.Contains("[analytics] Design:Level1:Upgrade", game.Output);
			Assert.Contains("[ads] PlayHaven:game_launch", game.Output);
		}
		Dictionary<string, string> prefs = GunShopTests.Player("200", "0");
		prefs["ADS_REMOVED"] = "1";
		using (Game game = GunShopTests.OnUpgradeScreen(prefs))
		{
			game.Do("back");
			game.Scene("LevelMenu");
			game.Do("back");
			game.Scene("MainMenu");
			Assert.DoesNotContain("[ads]", game.Output);
			Assert.DoesNotContain("Interstitial", game.Output);
		}
	}
}
