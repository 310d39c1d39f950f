using UnityEngine;
using Xunit;

// The gift panel: the server's gifts for a new user, one claimed by index, then the rest at once.
public class GiftTests
{
	const string Gift = GameFixture.Anchor + "GiftPanel(Clone)/";
	const string Row = Gift + "List/GiftItem(Clone)/";

	static int Rows() { return GameFixture.Find(Gift + "List").GetComponentsInChildren<CSGiftItemScript>().Length; }

	[Fact]
	public void ClaimOneThenAll()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();
		Assert.Equal("2", GameFixture.Find(GameFixture.Anchor + "AccessoryButtonPanel(Clone)/Gift/Notification/Count").GetComponent<UILabel>().text);
		GameFixture.Click(GameFixture.Anchor + "AccessoryButtonPanel(Clone)/Gift");
		Engine.Advance(1f, 1f / 30f);
		Assert.Equal(2, Rows());
		Assert.Equal("x100", GameFixture.Find(Row + "Count").GetComponent<UILabel>().text);
		Assert.Equal(string.Format(CSLocalizedStringScript.GetString(517), 30), GameFixture.Find(Row + "RemainTime").GetComponent<UILabel>().text);

		// The first gift, 100 coins: the server grants it and pushes the new total.
		int coins = CSSaveDataScript.m_TotalCoins;
		GameFixture.Click(Row + "Get");
		GameFixture.Until(() => CSGiftListScript.totalGift == 1 && CSSaveDataScript.m_TotalCoins == coins + 100, "the first gift");
		Engine.Frame(1f / 30f);
		Assert.Equal(1, Rows());
		Assert.NotNull(GameFixture.Find(GameFixture.Anchor + "RewardNotification(Clone)"));

		// The list that a later login fetches replaces the one held.
		CSSendPacketScript.SendGetUserGiftList();
		GameFixture.Until(() => game.Server.Received(game.Uid).FindAll(m => m == "getUserGiftList").Count == 2, "the gift list");
		Engine.Advance(0.5f, 1f / 30f);
		Assert.Equal(1, CSGiftListScript.totalGift);

		GameFixture.Click(Gift + "GetAll");
		GameFixture.Until(() => GameFixture.Find(GameFixture.Anchor + "NotificationPanel(Clone)") != null, "the notice");
		Assert.Equal(CSLocalizedStringScript.GetString(515), GameFixture.Find(GameFixture.Anchor + "NotificationPanel(Clone)/Message").GetComponent<UILabel>().text);
		Engine.Frame(1f / 30f);
		Assert.Equal(0, Rows());
		Assert.False(GameFixture.Find(Gift + "GetAll").collider.enabled);
		Assert.Empty(game.Server.GetUser(game.Uid).Gifts);
	}
}
