using System;
using System.IO;
using UnityEngine;
using Xunit;

// The childhood-coin store from the accessory bar: a purchase the billing stand-in leaves unpaid, or one a test
// sets paid whose iapVerify the server stand-in refuses, ends in notice 362 and adds no coins.
public class IAPTests
{
	[Theory, InlineData(false), InlineData(true)]
	public void PurchaseNotPaidOrNotVerifiedShowsNotice362AndAddsNoCoins(bool paid)
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		GameServer.User user = game.Server.GetUser(game.Uid);
		GameFixture.Click(GameFixture.Anchor + "MainMenuPanel(Clone)/Play");
		string coinButton = GameFixture.Anchor + "AccessoryButtonPanel(Clone)/ChildhoodCoin";
		GameFixture.Until(() => GameFixture.Find(coinButton) != null && !CSPanelControllerScript.IsMenuFading, "the coin button");
		GameFixture.Click(coinButton);
		string item = GameFixture.Anchor + "IAPPanel(Clone)/Scroll/List/IAPStoreItem(Clone)/";
		Assert.Equal("x30", GameFixture.Find(item + "Count").GetComponent<UILabel>().text);
		int coins = CSSaveDataScript.m_TotalChildhoodCoins, serverCoins = user.CCoin;

		GoogleIAB.SetPaidForTest(paid);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			GameFixture.Click(item + "Buy");
			GameFixture.Until(() => output.ToString().Contains("[dialog] " + CSLocalizedStringScript.GetString(362) + " |"), "notice 362");
		}
		finally { Console.SetOut(console); }

		Assert.Equal(paid, game.Server.Received(game.Uid).Contains("iapVerify"));
		Assert.False(CSIAPWaitingScript.isShow);
		Assert.Equal(coins, CSSaveDataScript.m_TotalChildhoodCoins);
		Assert.Equal(serverCoins, user.CCoin);
	}
}
