/*
 * Tests of the scene objects outside the menus. The puzzle pieces in the Pieces scene are shot at
 * screen points and checked one by one for breaking, falling, cutting or moving. Menu backgrounds,
 * the analytics example scene and the level's bubbles and seaweed are checked for moving. Each
 * game is a separate process driven through Game.
 */
using Xunit;

public class PieceTests
{
	/// <summary>
	/// Opens the main menu, loads the Pieces scene directly by name, and waits 2.2 seconds for it
	/// to settle.
	/// </summary>
	static Game InPieces()
	{
		Game game = Game.OnMainMenu(PlayTests.Player(3, 3, 3));
		game.Do("load Pieces");
		game.Scene("Pieces");
		game.Wait(2.2);
		return game;
	}

	/// <summary>Two shots from the hero at a screen point, once the clip is not reloading.</summary>
	static void Shoot(Game game, string point)
	{
		// Waits up to 3 seconds, thirty tries of 0.1 seconds, while the clip reads x0, then holds
		// the finger down for 0.65 seconds.
		for (int i = 0; i < 30 && game.Show("txtBullets").Contains("text=\"x0\""); i++) game.Wait(0.1);
		game.Do("touch " + point);
		game.Wait(0.65);
		game.Do("release");
		game.Wait(1.2);
	}

	[Fact]
	public void ThePuzzlePiecesBreakFallCutAndMoveAsTheyAreHit()
	{
		using (Game game = InPieces())
		{
			// Exactly one of the two engines may be active, since != on the two checks is an
			// exclusive or.
			Assert.True(game.Show("engine1").Contains("active=True") != game.Show("engine2").Contains("active=True"));
			Assert.Contains("Debris: none", game.Show("Debris"));
			Assert.Contains("active=True", game.Show("ragdoll2"));
			Assert.DoesNotContain("pos=(14.0, -12.0", game.Show("Civilian2"));
			string knife = game.Show("Knife");
			string bike = game.Show("Bike");
			game.Wait(0.5);
			// Over half a second the knife must stay in the same pixel while the bike must change.
			Assert.Equal(Game.ScreenPoint(knife), Game.ScreenPoint(game.Show("Knife")));
			Assert.NotEqual(bike, game.Show("Bike"));
			game.ShootUntil("kills=1", 15);
			game.Wait(1);
			Assert.Contains("PirhanaTNT: none", game.Show("PirhanaTNT"));
			// Game.ScreenPoint maps world units to pixels as 400 + 16x and 240 + 16y, so 256 416
			// is the world point (-9, 11).
			Shoot(game, "256 416");
			Assert.Contains("active=True", game.Show("ragdoll"));
			// Hitting the ragdoll fails the level.
			Assert.Contains("current=LevelFail", game.State());
			Shoot(game, "400 272");
			Assert.Contains("active=False", game.Show("WoodenBox"));
			Shoot(game, "400 368");
			Assert.Contains("RGBA(1.00, 1.00, 1.00, 0.00)", game.Show("Mirror"));
			Shoot(game, "400 176");
			Assert.Contains("active=False", game.Show("RopeNode"));
			Shoot(game, "400 112");
			game.Wait(1.5);
			Assert.Contains("Barrel: none", game.Show("Barrel"));
			Shoot(game, "496 32");
			game.Wait(1.2);
			Assert.Contains("pos=(11.0, -6.0", game.Show("Slide"));
			// The floor button works once: a second hit moves nothing.
			Shoot(game, "496 32");
			game.Wait(1.2);
			Assert.Contains("pos=(11.0, -6.0", game.Show("Slide"));
			game.Do("send GrenadeGun FireBullet");
			// At most the count of the bullet clones can be checked here, and it must not be 1.
			Assert.DoesNotContain("count=1", game.Show("Bullet(Clone)"));
			game.Do("send FireGernade onGernadePressed");
			Assert.Contains("active=True", game.Show("gernade"));
		}
	}

	[Fact]
	public void BackgroundsBubblesAndMenuFishKeepMoving()
	{
		using (Game game = Game.OnMainMenu())
		{
			game.Wait(1.2);
			string silhouette = game.Show("silhouette");
			string starfish = game.Show("starfish");
			string fish = game.Show("fish");
			game.Wait(0.15);
			string starfishLater = game.Show("starfish");
			game.Wait(0.15);
			Assert.NotEqual(silhouette, game.Show("silhouette"));
			// The starfish passes if it changed over either of the two 0.15 second waits.
			Assert.False(starfish == starfishLater && starfishLater == game.Show("starfish"));
			Assert.NotEqual(fish, game.Show("fish"));
		}
		using (Game game = Game.OnMainMenu())
		{
			// The analytics SDK's example: the ball falls to the floor, which reports the game over.
			game.Do("load GA_Example");
			game.WaitFor("[analytics] Design:GameOver", 10);
			Assert.Contains("Ball: none", game.Show("Ball"));
		}
		using (Game game = PlayTests.InLevel(3, PlayTests.Player()))
		{
			// Bubbles and seaweed in the level must also change over 0.4 seconds.
			game.Wait(1.5);
			string bubbles = game.Show("bubbles");
			string seaweed = game.Show("seaweed");
			game.Wait(0.4);
			Assert.NotEqual(bubbles, game.Show("bubbles"));
			Assert.NotEqual(seaweed, game.Show("seaweed"));
		}
	}
}
