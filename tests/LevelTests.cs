/*
 * Tests of play in level 3: damage and the fail panel, special powers, and the pause panel. Each
 * test drives a separate game process through Game and asserts on the text lines that process
 * prints. State lines are polled until they hold a value. Show lines are compared over a wait to
 * tell whether an object moved, with positions reduced to whole screen pixels by Game.ScreenPoint.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class DamageTests
{
	/// <summary>
	/// Parses the number after "health=" with the invariant culture so that a value such as "93.5"
	/// reads the same under any locale; a state with no health gives an empty group, and
	/// float.Parse then throws.
	/// </summary>
	static float Health(string state)
	{
		return float.Parse(Regex.Match(state, @"health=([-0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
	}

	[Fact]
	public void AFishReachingTheHeroCutsHealthAndUpdatesTheHealthBar()
	{
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			// "health=9" matches 9 as well as 90 to 99.9, so InRange rejects the single-digit
			// case; a first hit that leaves 93 passes.
			float health = Health(game.StateUntil("health=9", 20));
			Assert.InRange(health, 90, 99);
			// Read the text, the saved health and the bar between two hits.
			for (int i = 0; i < 10; i++)
			{
				string text = game.Show("playerHealth");
				string state = game.State();
				string bar = game.Show("remainingHealthBar");
				// The text is read again after the state and the bar; if it differs, a hit landed
				// between the reads and the three values may disagree, so the loop tries again, up
				// to ten times.
				if (text != game.Show("playerHealth")) continue;
				Assert.Contains("text=\"" + Health(state) + "\"", text);
				// The bar's x scale is health over 100, shown to one decimal: 93 gives 0.93, which
				// formats as "0.9", so the bar must start "scale=(0.9".
				Assert.Contains("scale=(" + (Health(state) / 100).ToString("F1", CultureInfo.InvariantCulture), bar);
				return;
			}
			Assert.Fail("health kept changing");
		}
	}

	[Fact]
	public void HealthAtZeroOpensTheFailPanelWhoseRetryRestoresTheStartingHealth()
	{
		Dictionary<string, string> prefs = PlayTests.Player();
		// A starting health of 2 lets the first hits empty it, so the fail panel comes within the
		// 20 seconds allowed.
		prefs["PLAYER_HEALTH"] = "2";
		using (Game game = PlayTests.InLevel(3, prefs))
		{
			game.StateUntil("current=LevelFail", 20);
			game.Wait(1);
			Assert.Contains("active=True", game.Show("LevelFailPanel"));
			Assert.Contains("active=False", game.Show("LevelCompletePanel"));
			// The extra 3.5 seconds give the fail panel time to reveal its multikill line; the
			// time bonus stays 0 on a failed level.
			game.Wait(3.5);
			Assert.Contains("active=True", game.Show("multikillsText"));
			Assert.Contains("text=\"0\"", game.Show("timeBonusText"));
			Assert.Contains("PlayHaven:level_complete", game.Output);
			game.Do("press failRetryBtn");
			game.Scene("lvl3");
			// Retry reloads lvl3 with the starting health of 2 again, not the 0 that the level
			// ended on.
			Assert.Contains("health=2", game.State());
		}
	}

	[Fact]
	public void TheFailPanelsBackReturnsToTheMainMenu()
	{
		Dictionary<string, string> prefs = PlayTests.Player();
		prefs["PLAYER_HEALTH"] = "1";
		using (Game game = PlayTests.InLevel(3, prefs))
		{
			game.StateUntil("current=LevelFail", 20);
			game.Wait(1);
			game.Do("press failBackBtn");
			game.Scene("MainMenu");
		}
	}
}

public class PowerTests
{
	/// <summary>
	/// Gives the player both Shield and Mine, with the Shield upgraded to the given level, kept as
	/// a string as the preferences are.
	/// </summary>
	static Dictionary<string, string> Owned(string shieldLevel)
	{
		Dictionary<string, string> prefs = PlayTests.Player();
		prefs["SPECIAL_POWERSShield"] = "Shield";
		prefs["SPECIAL_POWERSMine"] = "Mine";
		prefs["SPECIAL_POWER_UPGRADEShield"] = shieldLevel;
		return prefs;
	}

	[Fact]
	public void FreezeStopsTheFishForItsSecondsAndThenFreesThem()
	{
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			game.StateUntil("current=Gameplay", 2);
			game.Wait(3);
			game.Do("press btnFreeze");
			game.Wait(1.5);
			Assert.Contains("active=True", game.Show("freeze"));
			string first = game.Show("dummy");
			game.Wait(1);
			// Positions are compared in whole pixels, and one unit is 16 pixels, so a frozen fish
			// must stay within the same pixel for one second.
			Assert.Equal(Game.ScreenPoint(first), Game.ScreenPoint(game.Show("dummy")));
			// A second press while the freeze runs must be refused.
			Assert.Contains("does not respond", Respond(game, "btnFreeze"));
			// After these 3.5 seconds about six seconds have passed since the press, so the freeze
			// has ended and the fish move again.
			game.Wait(3.5);
			string thawed = game.Show("dummy");
			game.Wait(0.5);
			Assert.NotEqual(Game.ScreenPoint(thawed), Game.ScreenPoint(game.Show("dummy")));
		}
	}

	/// <summary>
	/// Presses a button and waits up to 3 seconds for the game to print that it does not respond;
	/// if it never does, WaitFor throws TimeoutException.
	/// </summary>
	static string Respond(Game game, string button)
	{
		game.Do("press " + button);
		return game.WaitFor(button + " does not respond", 3);
	}

	[Fact]
	public void ShieldBlocksDamageForItsSeconds()
	{
		using (Game game = PlayTests.InLevel(3, Owned("3")))
		{
			game.Wait(2);
			game.Do("press btnShield");
			// Nine seconds after pressing at Shield level 3, no hit may have lowered health from
			// 100.
			game.Wait(9);
			Assert.Contains("health=100", game.State());
			Assert.Contains("[achievements] ACHIEVEMENT_ID_SHIELD_FIRST", game.Output);
		}
	}

	[Fact]
	public void MinesFlyOutAndKillTheFishThatTouchThem()
	{
		using (Game game = PlayTests.InLevel(3, Owned("0")))
		{
			game.Wait(2.5);
			game.Do("press btnMines");
			// A mine kill must also pay out, so the cash earned can no longer read 0.
			game.StateUntil("kills=1", 12);
			Assert.DoesNotContain("text=\"0\"", game.Show("cashEarnedValue"));
		}
	}

	[Fact]
	public void AnUnboughtPowersButtonIsDimmedAndDoesNothing()
	{
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			// Powers that were not bought are tinted 0.6 grey and have their collider off, which
			// is why a press on them is refused.
			Assert.Contains("RGBA(0.60, 0.60, 0.60, 1.00) collider=False", game.Show("btnShield"));
			Assert.Contains("RGBA(0.60, 0.60, 0.60, 1.00) collider=False", game.Show("btnMines"));
			Assert.Contains("does not respond", Respond(game, "btnShield"));
		}
	}
}

public class PauseTests
{
	[Fact]
	public void PauseStopsTheGameAndItsButtonsResumeToggleAndRefill()
	{
		Dictionary<string, string> prefs = PlayTests.Player();
		// A health of 60 puts the inner bar at 0.6 and leaves room for the refill to show.
		prefs["PLAYER_HEALTH"] = "60";
		using (Game game = PlayTests.InLevel(3, prefs))
		{
			game.Wait(3.5);
			game.Do("press btnPause");
			game.Wait(0.2);
			// Pausing sets timeScale to 0 and keeps the saved values as they were.
			Assert.Contains("current=GamePause level=3 coins=1000 gold=300 fuel=0.900 health=60 kills=0 timeScale=0", game.State());
			Assert.Contains("scale=(0.6", game.Show("health_inner_bar"));
			string fish = game.Show("dummy");
			game.Wait(0.6);
			Assert.Equal(Game.ScreenPoint(fish), Game.ScreenPoint(game.Show("dummy")));
			// The three presses go in one write; the refill takes 100 coins, 1000 to 900, and
			// restores health to 100.
			game.Do("press soundBtn", "press musicBtn", "press refillHealthBtn");
			Assert.Contains("sprite=0/sound_off_button", game.Show("soundBtn"));
			Assert.Contains("sprite=0/music_off_button", game.Show("musicBtn"));
			Assert.Contains("coins=900 gold=300 fuel=0.900 health=100", game.State());
			Assert.Contains("sound=False music=False", game.State());
			game.Do("press resumeBtn");
			game.Wait(0.2);
			Assert.Contains("current=Gameplay", game.State());
			Assert.Contains("timeScale=1", game.State());
			// Refilling bullets from the pause panel also resumes play, since timeScale is back at
			// 1 without pressing resume.
			game.Do("press btnPause", "press refillBulletsBtn");
			Assert.Contains("text=\"x5\"", game.Show("txtBullets"));
			Assert.Contains("timeScale=1", game.State());
			game.Do("press btnPause", "press retryBtn");
			game.Scene("lvl3");
			game.Do("send GameRoot setHummingMissileCount");
			Assert.Contains("text=\"x 0\"", game.Show("hummingMissileCount"));
			// Resuming from the store rebuilds the level as the scene ep1lvl3, and play continues
			// there.
			game.Do("press btnPause", "send PausePanel onResumePressedFromStore");
			game.Scene("ep1lvl3");
			Assert.Contains("current=Gameplay", game.State());
			game.Do("press btnPause", "press menuBtn");
			game.Scene("LevelMenu");
		}
	}
}
