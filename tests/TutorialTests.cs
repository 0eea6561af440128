/*
 * Walks through the level-one and upgrade-screen tutorials: which fish appear, which buttons
 * answer in turn, and the Tutorial1 and Tutorial-3 flags saved at the end. Full GunShopTests prefs
 * skip the upgrade tutorial.
 */
using System.Collections.Generic;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void LevelOnesTutorialSpawnsOneFishAtATimeAndMovesOnAfterAShot()
	{
		// Null prefs leave Tutorial1 unset, and the test expects the tutorial panel.
		using (Game game = PlayTests.InLevel(1, null))
		{
			Assert.Contains("active=True", game.Show("tutorialPanel"));
			game.Wait(6);
			Assert.Contains("count=1", game.Show("SmallFish(Clone)"));
			Assert.Contains("active=True", game.Show("arrow"));
			game.Do("touch 700 240");
			game.Wait(0.3);
			game.Do("release");
			game.Wait(0.3);
			Assert.Contains("active=True", game.Show("step3"));
			game.ShootUntil("kills=1", 30);
			game.Wait(2.5);
			// After the kill, a single fish appears again.
			Assert.Contains("count=1", game.Show("SmallFish(Clone)"));
			game.ShootUntil("current=LevelComplete", 90);
			game.WaitFor("PlayHaven:level_complete", 15);
			Assert.Equal("1", game.Prefs()["Tutorial1"]);
		}
	}

	[Fact]
	public void TheUpgradeTutorialWalksThroughAttackAmmoAndReloadThenUnlocksNext()
	{
		// Only Tutorial1 is set, so the upgrade tutorial starts with AmmoBtn not clickable.
		Dictionary<string, string> prefs = new Dictionary<string, string> { { "Tutorial1", "1" } };
		using (Game game = GunShopTests.OnUpgradeScreen(prefs))
		{
			Assert.Contains("active=True", game.Show("tutorialPanel"));
			Assert.Contains("collider=False", game.Show("AmmoBtn"));
			// At each step NextButton is refused, then the step's button is accepted.
			foreach (string button in new[] { "attackBtn", "AmmoBtn", "ReloadBtn" })
			{
				game.Do("press NextButton");
				game.WaitFor("NextButton does not respond", 2);
				game.Do("press " + button);
				game.WaitFor("[button] " + button, 2);
			}
			Assert.Contains("active=False", game.Show("TutorialHandler"));
			game.Do("press NextButton");
			game.Scene("lvl1");
			Dictionary<string, string> saved = game.Prefs();
			Assert.Equal("1", saved["Tutorial-3"]);
			// The reload press during the tutorial was a real upgrade.
			Assert.Equal("1", saved["GUNS_UPGRADE_RELOADTIMEHarpoonGun"]);
		}
		prefs = GunShopTests.Player("0", "500");
		using (Game game = GunShopTests.OnUpgradeScreen(prefs))
		{
			Assert.Contains("active=False", game.Show("tutorialPanel"));
			Assert.Contains("collider=True", game.Show("AmmoBtn"));
		}
	}
}
