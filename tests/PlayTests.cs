using System;
using System.Collections.Generic;
using Xunit;

public class PlayTests
{
	// Tutorials played and levels 2 and 3 open; the harpoon's upgrade levels as given.
	public static Dictionary<string, string> Player(int attack = 0, int ammo = 0, int reload = 0)
	{
		Dictionary<string, string> prefs = GunShopTests.Player("300", "1000");
		prefs["Tutorial2"] = "1";
		prefs["Tutorial3"] = "1";
		prefs["LVL12"] = "1";
		prefs["LVL13"] = "1";
		prefs["GUNS_UPGRADE_ATTACkHarpoonGun"] = attack.ToString();
		prefs["GUNS_UPGRADE_AMMOHarpoonGun"] = ammo.ToString();
		prefs["GUNS_UPGRADE_RELOADTIMEHarpoonGun"] = reload.ToString();
		return prefs;
	}

	/// <summary>From the main menu through the level menu and the upgrade screen into a level.</summary>
	public static Game InLevel(int level, Dictionary<string, string> prefs, params string[] inShop)
	{
		Game game = Game.OnLevelMenu(prefs);
		game.Do("touch " + (160 + 120 * (level - 1)) + " 300", "send LevelMenu LevelButtonPress", "release");
		game.Scene("UpgradeScene");
		game.Do(inShop);
		game.Do("press NextButton");
		game.Scene("lvl" + level);
		return game;
	}

	/// <summary>Seconds from the clip running dry until the first shot of the next clip.</summary>
	static double ReloadSeconds(Game game)
	{
		game.Do("touch 700 240");
		DateTime dry = DateTime.MaxValue;
		DateTime end = DateTime.Now.AddSeconds(15);
		while (DateTime.Now < end)
		{
			string text = game.Show("txtBullets");
			if (dry == DateTime.MaxValue && text.Contains("text=\"x0\"")) dry = DateTime.Now;
			else if (dry != DateTime.MaxValue && !text.Contains("text=\"x0\"")) return (DateTime.Now - dry).TotalSeconds;
			game.Wait(0.05);
		}
		throw new TimeoutException(game.Output);
	}

	[Fact]
	public void HoldingFiresAtTheGunsRateAndTheEmptyClipReloadsAfterTheUpgradesTime()
	{
		using (Game game = InLevel(3, Player(0, 0, 3)))
		{
			game.Do("touch 700 240");
			game.Wait(1.3);
			string bullets = game.Show("txtBullets");
			Assert.True(bullets.Contains("text=\"x5\""), bullets);
			Assert.Contains("sprite=0/harpoon", game.Show("Bullet(Clone)"));
			game.Do("release");
			// Level 3's 1.5 seconds, and at most one 0.5 second shot's wait; level 0 would give 3.
			double reload = ReloadSeconds(game);
			Assert.InRange(reload, 1.1, 2.4);
		}
	}

	[Fact]
	public void EachGunReloadsFromItsOwnTable()
	{
		Dictionary<string, string> prefs = Player();
		prefs["GUNSShotGun"] = "ShotGun";
		using (Game game = InLevel(3, prefs, "press ShotGuns"))
		{
			// The shotgun's one second, and at most one of its 0.8 second shots' wait; the harpoon's
			// table would give three seconds.
			Assert.InRange(ReloadSeconds(game), 0.9, 2.4);
		}
	}
}

public class EnemyTests
{
	[Fact]
	public void FishSwimAtTheHeroAndAKillAddsItsCashAndAKill()
	{
		// The upgraded harpoon, as in the other tests that play against fish, so the kill comes
		// before the fish wear the hero down.
		using (Game game = PlayTests.InLevel(3, PlayTests.Player(3, 3, 3)))
		{
			game.WaitFor("[scene] lvl3", 1);
			game.Wait(3);
			string first = game.Show("dummy");
			game.Wait(0.5);
			string later = game.Show("dummy");
			Assert.True(double.Parse(Game.ScreenPoint(later).Split(' ')[0]) < double.Parse(Game.ScreenPoint(first).Split(' ')[0]));
			game.ShootUntil("kills=1", 20);
			string cash = game.Show("cashEarnedValue");
			Assert.True(cash.Contains("text=\"15\"") || cash.Contains("text=\"20\""), cash);
		}
	}
}

