using System.IO;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The invite panel from the accessory bar: an empty code, the user's own code and a friend's code.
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

	[Fact]
	public void EmptyOwnAndFriendsCode()
	{
		using GameFixture game = GameFixture.Start();
		// A friend on another device logs in first and so has a code.
		using (TcpClient friend = new TcpClient("127.0.0.1", game.Server.Port))
		{
			new StreamWriter(friend.GetStream()) { AutoFlush = true }.WriteLine("{\"method\":\"login\",\"data\":{\"uid\":\"friend\"}}");
			GameFixture.Until(() => game.Server.GetUser("friend") != null, "the friend's login");
		}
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
	}
}
