/*
 * Drives the in-game store. StoreTests runs the game through Game, where purchases fail, and
 * checks that panels slide, that failed buys change no coins, gold or ADS_REMOVED, and that both
 * exits work. PaidStoreTests runs a Player with GoogleIAB.answersPaid set and checks the granted
 * amounts, the analytics events and that removed ads stop ad requests.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static Game InStore(Dictionary<string, string> prefs)
	{
		Game game = GunShopTests.OnUpgradeScreen(prefs);
		// With no gold the pistol can't be bought, and Yes in the dialog leads to the store.
		game.Do("press Pistol", "press GunBuyButton", "press DialogPanelYes");
		game.Scene("Store");
		return game;
	}

	[Fact]
	public void PanelsSlideInAndOutAndUnpaidPurchasesGrantNothing()
	{
		using (Game game = InStore(GunShopTests.Player("0", "1000")))
		{
			game.Wait(2.2);
			// After 2.2 seconds the slide-in has ended at the origin.
			Assert.Contains("pos=(0.0, 0.0, 0.0)", game.Show("MainContainer"));
			game.Do("press btnCash");
			Assert.Contains("active=True", game.Show("CashPanel"));
			Assert.Contains("current=BuyCash", game.State());
			game.Do("press cash3");
			game.WaitFor("purchaseFailedEvent", 2);
			game.Do("press btnCashBack", "press btnGold", "press gold2", "press btnGoldBack", "press btnRemoveAds");
			game.Wait(0.3);
			// There is one failure each for cash3, gold2 and remove ads; splitting on the text
			// yields one more piece than there are matches.
			Assert.Equal(3, game.Output.Split("purchaseFailedEvent").Length - 1);
			Assert.Contains("coins=1000 gold=0", game.State());
			Assert.Contains("text=\"1000\"", game.Show("coins"));
			Assert.Contains("Design:Level1:IAP:Fail", game.Output);
			Assert.DoesNotContain("ADS_REMOVED", game.Prefs().Keys);
			game.Do("press btnCash", "back");
			game.Wait(0.3);
			Assert.Contains("active=False", game.Show("CashPanel"));
			game.Do("back");
			game.Scene("UpgradeScene");
			game.Do("press Pistol", "press GunBuyButton", "press DialogPanelYes");
			game.Scene("Store");
			// back returns to UpgradeScene, while btnBack goes to LevelMenu.
			game.Do("press btnBack");
			game.Scene("LevelMenu");
		}
	}
}

/// <summary>
/// The only test that runs the game inside the test process: it alone sets the billing stand-in
/// to answer paid.
/// </summary>
public class PaidStoreTests
{
	[Fact]
	public void APaidAnswerGrantsThePacksAmountAndRemovesAds()
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, "{\"Tutorial1\":\"1\",\"GAME_GOLD\":\"0\",\"COINS\":\"1000\"}");
		// This is a static flag, so finally clears it and deletes the prefs file even if an assert
		// fails.
		GoogleIAB.answersPaid = true;
		try
		{
			Player player = new Player(prefs);
			player.Run(2.5f);
			// Running 0.3 seconds after each command lets the next scene load.
			foreach (string command in new[] { "press Play", "touch 160 300", "send LevelMenu LevelButtonPress", "release", "press Pistol", "press GunBuyButton", "press DialogPanelYes" })
			{
				player.Execute(command);
				player.Run(0.3f);
			}
			Assert.Equal("Store", Application.loadedLevelName);
			player.Execute("press btnCash");
			player.Execute("press cash3");
			player.Execute("send InAppPanel showGoldPanel");
			player.Execute("press gold2");
			player.Run(0.2f);
			// The tables are zero-based, so cash3 is item 2 and gold2 is item 1.
			Assert.Equal(1000 + Constants.InAppItemsForCash[2], PreferenceManager.GetGameCoins());
			Assert.Equal(Constants.InAppItemsForGold[1], PreferenceManager.GetGameGold());
			Assert.Equal((1000 + Constants.Cash3).ToString(), GameObject.Find("coins").GetComponent<TextMesh>().text);
			Assert.Contains("Business:Store:IAP:Success:USD:699", GA.events);
			Assert.Contains("Business:Store:IAP:Success:USD:299", GA.events);
			player.Execute("press btnGoldBack");
			player.Execute("press btnRemoveAds");
			Assert.True(AdManager.AdsRemoved);
			// Neither ad call may add a request once ads are removed.
			int requests = AdNetworks.requests.Count;
			AdManager.ShowPHContent("level_complete");
			AdManager.RequestAdmobBanner();
			Assert.Equal(requests, AdNetworks.requests.Count);
		}
		finally
		{
			GoogleIAB.answersPaid = false;
			File.Delete(prefs);
		}
	}
}
