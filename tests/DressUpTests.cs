/*
 * Drives the dress-up shop through the game's own clicks. OpenShop logs in a guest and opens the
 * panel. Each test then clicks an angel card and its BuyButton, and checks the save data, the
 * shown model, the coin labels and, for a paid purchase, the server's record.
 */
using UnityEngine;
using Xunit;

// Dress-up: the shopping panel opened by the main menu's DRESSUP button, and buying an angel on its cards.
public class DressUpTests
{
	const string Store = GameFixture.Anchor + "ShoppingPanel(Clone)/AngelPanel/AngelStore/";

	static string Text(string path) { return GameFixture.Find(path).GetComponent<UILabel>().text; }

	static GameFixture OpenShop()
	{
		GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		GameFixture.Click(GameFixture.Anchor + "MainMenuPanel(Clone)/DressUp");
		Engine.Advance(1f);
		return game;
	}

	[Fact]
	public void BuyWithEnoughChildhoodCoinsUnlocksTheAngelAndHerBikini()
	{
		using GameFixture game = OpenShop();
		// 50 coins against the 30 price shown below leave the 20 that the later asserts expect.
		CSSaveDataScript.RestoreCCoins(50);
		GameFixture.Click(Store + "Angel02");
		Assert.Equal("30", Text(Store + "Angel02/BuyButton/Price"));
		GameFixture.Click(Store + "Angel02/BuyButton");

		Assert.Equal(20, CSSaveDataScript.m_TotalChildhoodCoins);
		// Index 1 is the second entry, the one matching Angel02 and BIKINI_02.
		Assert.Equal(-1, CSSaveDataScript.m_AngelSaveArray[1].m_Count);
		Assert.Equal(-1, CSSaveDataScript.m_BikiniSaveArray[1].m_Count);
		Assert.Equal(CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02, CSSelectScript.m_SelectAngel.m_AngelType);
		Assert.Equal(CSGlobalDefineScript.BIKINI_TYPE.BIKINI_02, CSSelectScript.m_SelectBikini.m_BikiniType);
		// Her look switches: only the bought angel's model is shown.
		Assert.NotNull(GameFixture.Find("Main/GamePlayer/Angel/Angel02"));
		Assert.Null(GameFixture.Find("Main/GamePlayer/Angel/Angel01"));
		Assert.Null(GameFixture.Find(Store + "Angel02/BuyButton"));
		// One frame so the accessory bar's coin label shows the new total before it is read.
		Engine.Frame(1f / 30f);
		Assert.Equal("20", Text(GameFixture.Anchor + "AccessoryButtonPanel(Clone)/ChildhoodCoin/Count"));
		GameServer.User user = game.Server.GetUser(game.Uid);
		// Polled with Until because the test server gets the update over its socket and applies it
		// after the click has returned.
		GameFixture.Until(() => user.CCoin == 20 && user.Role == "11000" && game.Server.Received(game.Uid).Contains("updateRole"), "the server's record");

		GameFixture.Click(Store + "Angel01");
		Assert.Equal(CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01, CSSelectScript.m_SelectAngel.m_AngelType);
	}

	[Fact]
	public void BuyWithTooFewCoinsOpensTheCoinStoreAndTakesNothing()
	{
		using GameFixture game = OpenShop();
		int coins = CSSaveDataScript.m_TotalChildhoodCoins;
		GameFixture.Click(Store + "Angel05");
		GameFixture.Click(Store + "Angel05/BuyButton");

		Assert.Equal(coins, CSSaveDataScript.m_TotalChildhoodCoins);
		// Index 4 is Angel05's entry; it stays 0 because the purchase was refused.
		Assert.Equal(0, CSSaveDataScript.m_AngelSaveArray[4].m_Count);
		Assert.Equal(CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01, CSSelectScript.m_SelectAngel.m_AngelType);
		Assert.NotNull(GameFixture.Find(GameFixture.Anchor + "IAPPanel(Clone)"));
		Assert.Equal(CSLocalizedStringScript.GetString(491), Text(GameFixture.Anchor + "NotificationPanel(Clone)/Message"));
	}
}
