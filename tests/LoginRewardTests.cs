using System;
using System.Collections;
using UnityEngine;
using Xunit;

// The daily login reward: the server's Lreward push and credit, and the panel the main menu opens.
public class LoginRewardTests
{
	const string Panel = GameFixture.Anchor + "LoginRewardPanel(Clone)/";
	const int Wing = (int)CSGlobalDefineScript.ITEM_TYPE.ITEM_WING;

	static float Mark(int day) { return GameFixture.Find(Panel + "Items/Day" + day + "/Mark").GetComponent<UISprite>().color.a; }

	/// <summary>A new start and login; a new process holds no wing of its own.</summary>
	static void NewStart(GameFixture game)
	{
		CSSaveDataScript.m_ItemSaveArray[Wing].m_Count = 0;
		game.Restart();
		game.LoginAsGuest();
	}

	/// <summary>A new start on the day after the record's last login.</summary>
	static void NextDay(GameFixture game)
	{
		game.Server.GetUser(game.Uid).LastLogin = DateTime.Today.AddDays(-1);
		NewStart(game);
	}

	[Fact]
	public void EachDaysRewardIsCreditedOnceAndLastsAfterANewStart()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();
		int coins = CSSaveDataScript.m_TotalCoins;

		// Day 2 is one wing, day 3 200 coins.
		NextDay(game);
		GameFixture.Until(() => CSSaveDataScript.m_ItemSaveArray[Wing].m_Count == 1, "the wing");
		game.CloseLoginReward();
		NextDay(game);
		GameFixture.Until(() => GameFixture.Find(GameFixture.Anchor + "RewardNotification(Clone)") != null, "the reward");
		Assert.Equal(new[] { 1f, 1f, 1f, 0f }, new[] { Mark(1), Mark(2), Mark(3), Mark(4) });
		Assert.Equal(-660f, GameFixture.Find(Panel + "Items").transform.localPosition.x);
		game.CloseLoginReward();
		Assert.Null(GameFixture.Find(Panel));
		Assert.Equal(coins + 200, CSSaveDataScript.m_TotalCoins);

		// A new start on the same day: no reward, and the wing and the coins are still there.
		NewStart(game);
		GameFixture.Until(() => CSSaveDataScript.m_ItemSaveArray[Wing].m_Count == 1, "the wing");
		Assert.Equal(coins + 200, CSSaveDataScript.m_TotalCoins);
		Assert.Null(GameFixture.Find(Panel));

		// Day 8 begins the second week's group; after four weeks the groups start over.
		CSReceivePacketScript.HandlePacket("Lreward", new Hashtable { { "Lreward", 8 } });
		CSMainMenuControlScript.instance.SendMessage("FadeIn");
		GameFixture.Until(() => GameFixture.Find(GameFixture.Anchor + "RewardNotification(Clone)") != null, "the reward");
		Assert.Equal(new[] { 1f, 0f }, new[] { Mark(1), Mark(2) });
		CSReceivePacketScript.HandlePacket("Lreward", new Hashtable { { "Lreward", 29 } });
		Assert.Equal(0, CSSaveDataScript.m_RewardGroupIndex);
	}
}
