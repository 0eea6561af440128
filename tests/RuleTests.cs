/*
 * Checks combat and panel rules in levels 1 and 3: damage per bullet, which fish spawn, that the
 * fail and complete panels exclude each other, and that back toggles pause. HitOnce aims single
 * taps at the dummy fish and returns its health bar, and BarScale reads that bar.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class RuleTests
{
	static double BarScale(string shown)
	{
		// Takes the bar's x scale, where 1 is a full bar.
		return double.Parse(Regex.Match(shown, @"scale=\(([-0-9.]+),").Groups[1].Value, CultureInfo.InvariantCulture);
	}

	/// <summary>Fires single shots at the nearest fish until one is hit; returns its health bar.</summary>
	static string HitOnce(Game game)
	{
		// Eight tries of about 1.7 seconds each give up after roughly 14 seconds.
		for (int i = 0; i < 8; i++)
		{
			string fish = game.Show("dummy");
			if (fish.Contains("active=True"))
			{
				game.Do("touch " + Game.ScreenPoint(fish));
				game.Wait(0.1);
				game.Do("release");
			}
			game.Wait(1.6);
			string bar = game.Show("cuurentHealthBar");
			// A kill counts as a hit, and so does any bar below full scale.
			if (game.State().Contains("kills=1") || (bar.Contains("active=True") && BarScale(bar) < 1)) return bar;
		}
		throw new System.TimeoutException(game.Output);
	}

	[Fact]
	public void ABulletCutsAFishsHealthByTheGunsUpgradedAttack()
	{
		// Level 1 brings small fish only, 50 health each.
		using (Game game = PlayTests.InLevel(1, PlayTests.Player()))
		{
			game.Wait(3);
			// A base attack of 35 leaves 15 of 50 health, a bar at 0.3.
			Assert.Equal(0.3, BarScale(HitOnce(game)), 2);
			Assert.Contains("kills=0", game.State());
		}
		// Attack upgrade 3 gives 80, which is above 50, so one hit kills.
		using (Game game = PlayTests.InLevel(1, PlayTests.Player(3)))
		{
			game.Wait(3);
			HitOnce(game);
			Assert.Contains("kills=1", game.State());
		}
	}

	[Fact]
	public void TheSpawnerBringsOnlyTheFishUnlockedByTheLevel()
	{
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			game.Wait(9);
			foreach (string locked in new[] { "HelmetFish", "PirhanaFish", "BigHelmetFish", "BigFish", "BigFishTNT" })
				Assert.Contains(": none", game.Show(locked + "(Clone)"));
			int count = 0;
			foreach (string open in new[] { "SmallFish", "LargeFish" })
			{
				Match m = Regex.Match(game.Show(open + "(Clone)"), "count=([0-9]+)");
				if (m.Success) count += int.Parse(m.Groups[1].Value);
			}
			// Only SmallFish and LargeFish are counted, and after nine seconds 3 to 7 clones are
			// expected.
			Assert.InRange(count, 3, 7);
		}
	}

	[Fact]
	public void OnceTheFailPanelShowsTheCompletePanelCannot()
	{
		System.Collections.Generic.Dictionary<string, string> prefs = PlayTests.Player();
		// With 1 health the fish end the run quickly.
		prefs["PLAYER_HEALTH"] = "1";
		using (Game game = PlayTests.InLevel(3, prefs))
		{
			game.StateUntil("current=LevelFail", 20);
			game.Wait(1);
			// Sent after the fail panel, it must change neither the panel nor the state.
			game.Do("send HUD showLevelCompletePanel");
			game.Wait(4);
			Assert.Contains("active=False", game.Show("LevelCompletePanel"));
			Assert.Contains("current=LevelFail", game.State());
		}
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			game.Do("send HUD showLevelCompletePanel");
			game.Wait(1);
			game.Do("send HUD showLevelFailPanel");
			game.Wait(3.5);
			Assert.Contains("active=False", game.Show("LevelFailPanel"));
			Assert.Contains("current=LevelComplete", game.State());
		}
	}

	[Fact]
	public void InPlayTheBackKeyPausesAndResumes()
	{
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			game.Do("back");
			game.Wait(0.2);
			Assert.Contains("active=True", game.Show("PausePanel"));
			Assert.Contains("current=GamePause", game.State());
			game.Do("back");
			game.Wait(0.2);
			Assert.Contains("active=False", game.Show("PausePanel"));
			Assert.Contains("current=Gameplay", game.State());
		}
	}
}
