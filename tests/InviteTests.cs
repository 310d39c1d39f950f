using System.IO;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The invite panel from the accessory bar: an empty code, the user's own code and a friend's code; the tier that friends entering the user's code reach.
public class InviteTests
{
	const string Invite = GameFixture.Anchor + "InvitePanel(Clone)/";
	const string Notice = GameFixture.Anchor + "NotificationPanel(Clone)/";

	static string Redeem(string code)
	{
		GameFixture.Find(Invite + "Part1/CodeField").GetComponent<UIInput>().text = code;
		GameFixture.Click(Invite + "Part1/GetReward");
		GameFixture.Until(() => GameFixture.Find(Notice) != null, "the notice");
		string text = GameFixture.Find(Notice + "Message").GetComponent<UILabel>().text;
		GameFixture.Click(Notice + "OK");
		return text;
	}

	/// <summary>A friend's device logs in as uid and enters each code given.</summary>
	static void Friend(GameFixture game, string uid, params string[] codes)
	{
		using TcpClient friend = new TcpClient("127.0.0.1", game.Server.Port);
		StreamWriter writer = new StreamWriter(friend.GetStream()) { AutoFlush = true };
		writer.WriteLine("{\"method\":\"login\",\"data\":{\"uid\":\"" + uid + "\"}}");
		foreach (string code in codes)
			writer.WriteLine("{\"method\":\"useInvateCode\",\"data\":{\"code\":\"" + code + "\"}}");
		GameFixture.Until(() => game.Server.Received(uid).Count == codes.Length + 1, "the friend's messages");
	}

	[Fact]
	public void EmptyOwnAndFriendsCode()
	{
		using GameFixture game = GameFixture.Start();
		// A friend on another device logs in first and so has a code.
		Friend(game, "friend");
		game.LoginAsGuest();
		game.CloseLoginReward();
		GameFixture.Click(GameFixture.Anchor + "AccessoryButtonPanel(Clone)/Invite");
		Engine.Advance(1f, 1f / 30f);
		Assert.Equal(game.Server.GetUser(game.Uid).InviteCode, GameFixture.Find(Invite + "Part2/MyCode").GetComponent<UILabel>().text);
		Assert.Equal("0/10", GameFixture.Find(Invite + "Part2/Count").GetComponent<UILabel>().text);

		GameFixture.Click(Invite + "Part1/GetReward");
		Assert.Equal(CSLocalizedStringScript.GetString(524), GameFixture.Find(Invite + "Message/Text").GetComponent<UILabel>().text);
		Assert.DoesNotContain("useInvateCode", game.Server.Received(game.Uid));

		Assert.Equal(CSLocalizedStringScript.GetString(542), Redeem(game.Server.GetUser(game.Uid).InviteCode));
		Assert.NotNull(GameFixture.Find(Invite + "Part1"));
		Assert.StartsWith(CSLocalizedStringScript.GetString(540), Redeem(game.Server.GetUser("friend").InviteCode));
		// The server's push sets the flag, and the code entry part is hidden.
		Assert.Equal(1, CSSaveDataScript.m_inviteFlag);
		Assert.Null(GameFixture.Find(Invite + "Part1"));
		Assert.Equal(1, game.Server.GetUser("friend").InviteCount);

		// A second friend enters a wrong code, then this user's: the first tier, one wing, is among the
		// gifts at the next login, and the wrong code and the user's own grant nothing.
		Friend(game, "friend2", "IV9999", game.Server.GetUser(game.Uid).InviteCode);
		Assert.Equal(1, game.Server.GetUser(game.Uid).InviteCount);
		game.Restart();
		game.LoginAsGuest();
		Assert.Equal("3", GameFixture.Find(GameFixture.Anchor + "AccessoryButtonPanel(Clone)/Gift/Notification/Count").GetComponent<UILabel>().text);
		CSSendPacketScript.SendUseGifts();
		// A new user's gifts hold three wings.
		GameFixture.Until(() => CSSaveDataScript.m_ItemSaveArray[(int)CSGlobalDefineScript.ITEM_TYPE.ITEM_WING].m_Count == 4, "the wings");
	}
}
