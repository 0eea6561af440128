/*
 * Plays level 2 to the end with a fully upgraded harpoon and checks the payout. A first clear adds
 * 200 plus the whole shown cash, opens the next level and saves stars and totals, while a replay
 * adds 60 plus 30 percent. The level_complete ad event is awaited before state is read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class LevelCompleteTests
{
	static int Number(string state, string name)
	{
		// Allows a leading minus sign.
		return int.Parse(Regex.Match(state, name + @"=([-0-9]+)").Groups[1].Value, CultureInfo.InvariantCulture);
	}

	static int Cash(Game game)
	{
		return int.Parse(Regex.Match(game.Show("cashEarnedValue"), "text=\"([0-9]+)\"").Groups[1].Value);
	}

	[Fact]
	public void AFirstClearOpensTheNextLevelAndPaysInFull()
	{
		Dictionary<string, string> prefs = PlayTests.Player(3, 3, 3);
		// Without LVL13 the next level is still locked, which makes this a first clear.
		prefs.Remove("LVL13");
		using (Game game = PlayTests.InLevel(2, prefs))
		{
			game.ShootUntil("current=LevelComplete", 90);
			int cash = Cash(game);
			game.WaitFor("PlayHaven:level_complete", 15);
			string state = game.State();
			Assert.Equal(1000 + 200 + cash, Number(state, "coins"));
			Assert.True(Number(state, "gold") > 300, state);
			Dictionary<string, string> saved = game.Prefs();
			Assert.Equal("1", saved["LVL13"]);
			Assert.Equal("3", saved["LVL_STARS12"]);
			Assert.Equal("6", saved["TOTAL_KILLED_ENEMIES"]);
			Assert.Equal("1", saved["TOTAL_PLAYED_LEVELS"]);
			Assert.Contains("[achievements] CgkIkp3y95kKEAIQAQ", game.Output);
			Assert.Contains("active=True", game.Show("medal3"));

			game.Do("press nextBtn");
			game.Scene("ep1lvl3");
		}
	}

	[Fact]
	public void AReplayPaysThirtyPercentAndNoGold()
	{
		using (Game game = PlayTests.InLevel(2, PlayTests.Player(3, 3, 3)))
		{
			game.ShootUntil("current=LevelComplete", 90);
			int cash = Cash(game);
			game.WaitFor("PlayHaven:level_complete", 15);
			// The float product truncates, so shown cash of 95 adds 28.
			Assert.Contains("coins=" + (1000 + 60 + (int)(cash * 0.3f)) + " gold=300", game.State());
			Assert.Equal("1", game.Prefs()["TOTAL_PLAYED_LEVELS"]);
			game.Do("press completeBackBtn");
			game.Scene("LevelMenu");
		}
	}
}
