/*
 * Tests of the screens before play: the splash, the main menu, the level menu with its pages and
 * stars, and the back key on each screen. Each test starts its own game process through Game,
 * often past the splash or the main menu, and passes it preferences for the level progress it
 * needs. Touches and drags are given in pixels on the 800 x 480 screen.
 */
using System.Collections.Generic;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void SplashStartsTheKeptObjectsAndShowsTheMainMenuTwoSecondsLater()
	{
		using (Game game = new Game())
		{
			// At 1.2 seconds the splash is still showing; the main menu must follow within the
			// next 3 seconds, about two seconds after launch.
			game.Wait(1.2);
			Assert.Contains("scene=Splash", game.State());
			game.Scene("MainMenu", 3);
			string output = game.Output;
			// These lines are printed by objects the splash starts, and they must still appear
			// once the main menu is up.
			Assert.Contains("MainActivity.StopService()", output);
			Assert.Contains("[ads] AdMob:RequestBanner", output);
			Assert.Contains("[ads] TapJoy:Init", output);
			Assert.Contains("billingSupportedEvent", output);
			Assert.Contains("playing=True", game.Show("BGMusic"));
			Assert.Contains("active=True", game.Show("GameState"));
			Assert.Contains("fuel=1.000", game.State());
		}
	}
}

public class MainMenuTests
{
	[Fact]
	public void ButtonsSlideInPlayOpensTheLevelMenuAndTheLaunchAdShowsOnce()
	{
		using (Game game = Game.OnMainMenu())
		{
			// Play starts at y = 1000, off screen, and must have slid to 0 within 3.3 seconds.
			Assert.Contains("pos=(0.0, 1000.0", game.Show("Play"));
			game.Wait(3.3);
			Assert.Contains("pos=(0.0, 0.0, 0.0)", game.Show("Play"));
			Assert.Contains("pos=(0.0, 150.0, -2.0)", game.Show("Logo"));
			game.Do("press btnSound");
			Assert.Contains("sound=False", game.State());
			game.Do("press Play");
			game.Scene("LevelMenu");
			Assert.Contains("current=LevelSelect", game.State());
			game.Do("press backButton");
			// Going back from the level menu brings up an interstitial.
			game.WaitFor("-------- Show Interstitial", 5);
			// The main menu has been entered twice by now, yet the launch event must appear on
			// exactly one output line.
			Assert.Single(game.Output.Split('\n'), line => line.Contains("PlayHaven:game_launch"));
		}
	}
}

public class LevelMenuTests
{
	static Dictionary<string, string> Progress()
	{
		// Levels 2 and 3 open, level 1 cleared with two stars.
		return new Dictionary<string, string> { { "LVL12", "1" }, { "LVL13", "1" }, { "LVL_STARS11", "2" } };
	}

	[Fact]
	public void OpenLevelsShowTheirNumberAndStarsAndATapOpensTheUpgradeScreen()
	{
		using (Game game = Game.OnLevelMenu(Progress()))
		{
			// The trailing space ends the sprite name, so open level 2 shows its number and locked
			// level 4 shows a blank name.
			Assert.Contains("sprite=0/2 ", game.Show("2"));
			Assert.Contains("sprite=0/ ", game.Show("4"));
			// With two stars earned, the first two stars use sprite frames 6 and 7; the third
			// stays visible on frame 0.
			Assert.Contains("sprite=6/", game.Show("1-star1"));
			Assert.Contains("sprite=7/", game.Show("1-star2"));
			Assert.Contains("active=True", game.Show("1-star3"));
			Assert.Contains("sprite=0/", game.Show("1-star3"));
			// A tap at this point opens no level, so the scene must still be the level menu.
			game.Do("touch 520 180", "send LevelMenu LevelButtonPress", "release");
			game.Wait(0.5);
			Assert.Contains("scene=LevelMenu", game.State());
			// This point is level 2's button, which is open, so the upgrade screen loads with
			// level 2 chosen.
			game.Do("touch 280 300", "send LevelMenu LevelButtonPress", "release");
			game.Scene("UpgradeScene");
			Assert.Contains("level=2", game.State());
		}
	}

	[Fact]
	public void SwipesOfMoreThanAHundredPixelsMoveBetweenThePages()
	{
		using (Game game = Game.OnLevelMenu())
		{
			// A 50 pixel drag stays on the first page; 200 pixels leftward moves one page on, and
			// rightward moves one page back.
			game.Do("touch 600 240", "drag 550 240", "release");
			game.Wait(0.5);
			Assert.Contains("active=True", game.Show("LevelUpTo10"));
			game.Do("touch 600 240", "drag 400 240", "release");
			game.Wait(0.5);
			Assert.Contains("active=True", game.Show("LevelUpTo20"));
			game.Do("touch 600 240", "drag 400 240", "release");
			game.Wait(0.5);
			Assert.Contains("active=True", game.Show("LevelUpTo30"));
			game.Do("touch 400 240", "drag 600 240", "release");
			game.Wait(0.5);
			Assert.Contains("active=True", game.Show("LevelUpTo20"));
			// The page in view sits at the centre, at z = -5.6.
			Assert.Contains("pos=(0.0, 0.0, -5.6)", game.Show("LevelUpTo20"));
		}
	}

	[Fact]
	public void TheFirstPageShownFollowsTheProgress()
	{
		// With level 10 open the menu starts on the first page; with level 11 open it starts on
		// the second.
		Dictionary<string, string> prefs = new Dictionary<string, string> { { "LVL110", "1" } };
		using (Game game = Game.OnLevelMenu(prefs))
		{
			game.Wait(0.3);
			Assert.Contains("active=True", game.Show("LevelUpTo10"));
		}
		prefs["LVL111"] = "1";
		using (Game game = Game.OnLevelMenu(prefs))
		{
			game.Wait(0.3);
			Assert.Contains("active=True", game.Show("LevelUpTo20"));
			game.Do("touch 600 240", "drag 400 240", "release");
			game.Wait(0.5);
			Assert.Contains("active=True", game.Show("LevelUpTo30"));
		}
		prefs["LVL121"] = "1";
		using (Game game = Game.OnLevelMenu(prefs))
		{
			game.Wait(0.3);
			// With level 21 open the menu starts on the third page: one swipe back and one forward
			// must land on it again.
			game.Do("touch 400 240", "drag 600 240", "release");
			game.Wait(0.5);
			game.Do("touch 600 240", "drag 400 240", "release");
			game.Wait(0.5);
			Assert.Contains("active=True", game.Show("LevelUpTo30"));
		}
	}
}

public class BackKeyTests
{
	[Fact]
	public void EachScreensBackGoesWhereOnBackPressedSays()
	{
		using (Game game = Game.OnLevelMenu())
		{
			// A tap on an open level leads to the upgrade screen; from there each back steps out
			// one screen, and the last one quits the game.
			game.Do("touch 160 300", "send LevelMenu LevelButtonPress", "release");
			game.Scene("UpgradeScene");
			game.Do("back");
			game.Scene("LevelMenu");
			game.Do("back");
			game.Scene("MainMenu");
			game.Do("back");
			game.WaitFor("[player] quit", 5);
		}
	}
}
