using System.Collections;
using UnityEngine;
using Xunit;

// The daily login reward: the server's Lreward push, the panel the main menu opens, and the credit.
public class LoginRewardTests
{
	const string Panel = GameFixture.Anchor + "LoginRewardPanel(Clone)/";

	static float Mark(int day) { return GameFixture.Find(Panel + "Items/Day" + day + "/Mark").GetComponent<UISprite>().color.a; }

	/// <summary>The push for a login day, then the main menu coming in again opens the panel; returns the coins it credited.</summary>
	static int Reward(int day)
	{
		int coins = CSSaveDataScript.m_TotalCoins;
		CSReceivePacketScript.HandlePacket("Lreward", new Hashtable { { "Lreward", day } });
		CSMainMenuControlScript.instance.SendMessage("FadeIn");
		GameFixture.Until(() => GameFixture.Find(GameFixture.Anchor + "RewardNotification(Clone)") != null, "the reward");
		return CSSaveDataScript.m_TotalCoins - coins;
	}

	[Fact]
	public void DayThreeAndDayEight()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();

		Assert.Equal(300, Reward(3));
		Assert.Equal(new[] { 1f, 1f, 1f, 0f }, new[] { Mark(1), Mark(2), Mark(3), Mark(4) });
		Assert.Equal(-660f, GameFixture.Find(Panel + "Items").transform.localPosition.x);
		game.CloseLoginReward();
		Assert.Null(GameFixture.Find(Panel));

		Assert.Equal(200, Reward(8));
		Assert.Equal(new[] { 1f, 0f }, new[] { Mark(1), Mark(2) });
		game.CloseLoginReward();

		// After four weeks the groups start over.
		CSReceivePacketScript.HandlePacket("Lreward", new Hashtable { { "Lreward", 29 } });
		Assert.Equal(0, CSSaveDataScript.m_RewardGroupIndex);
	}
}
