/*
 * Runs the game from start-up and checks the login screen's paths: the guest login and the
 * requests it sends, the Cancel of the guest prompt, a refused or dropped connection with its
 * Reconnect, and the quit box behind the back key. Each test starts its own fixture, and the
 * server is started or stopped mid-test to make the connection fail.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Start-up through Main.json, the guest login against the server stand-in, and the lost connection.
public class LoginTests
{
	static string Text(string path) { return GameFixture.Find(path).GetComponent<UILabel>().text; }

	[Fact]
	public void GuestLoginReachesMainMenuWithServerCoins()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();

		GameServer.User user = game.Server.GetUser(game.Uid);
		Assert.Equal(1, CSModuleSystemInterface.Instance.CurrentModuleIndex());
		Assert.Null(GameFixture.Find(GameFixture.Login + "NormalLogin"));
		Assert.Equal(user.GCoin.ToString(), Text(GameFixture.Anchor + "MainMenuPanel(Clone)/Coins/GameCoin"));
		Assert.Equal(user.CCoin.ToString(), Text(GameFixture.Anchor + "MainMenuPanel(Clone)/Coins/ChildhoodCoin"));
		// Takes the six requests right after login in the order the test server received them, so
		// a reordered or missing request fails the exact array compare.
		string[] after = game.Server.Received(game.Uid).SkipWhile(m => m != "login").Skip(1).Take(6).ToArray();
		Assert.Equal(new[] { "getAN", "getScene", "getUserItem", "getUserTask", "getAlbum", "getUserGiftList" }, after);
	}

	[Fact]
	public void CancelHidesTheWholeGuestPrompt()
	{
		using GameFixture game = GameFixture.Start();
		// The buttons appear only after start-up frames have run, so the test waits for them
		// before clicking.
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "NormalLogin") != null, "the login buttons");
		GameFixture.Click(GameFixture.Login + "NormalLogin");
		GameFixture.Click(GameFixture.Login + "Message/Cancel");
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "NormalLogin") != null, "the login buttons again");
		Assert.Null(GameFixture.Find(GameFixture.Login + "Message/OK"));
		Assert.Null(GameFixture.Find(GameFixture.Login + "Message/Cancel"));
	}

	[Fact]
	public void RefusedConnectionShowsReconnectWhichLogsInOnceServerRuns()
	{
		using GameFixture game = GameFixture.Start(false);
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "Reconnect") != null, "the Reconnect button");
		Assert.Null(GameFixture.Find(GameFixture.Login + "NormalLogin"));

		// Only from here on is there a server for Reconnect to reach.
		game.StartServer();
		GameFixture.Click(GameFixture.Login + "Reconnect");
		game.LoginAsGuest();
		Assert.NotNull(game.Server.GetUser(game.Uid));
	}

	[Fact]
	public void DropOnLoginScreenOffersReconnectWhichThenWaitsForTheConnection()
	{
		using GameFixture game = GameFixture.Start();
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "NormalLogin") != null, "the login buttons");
		game.StopServer();
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "Reconnect") != null, "the Reconnect button");

		game.StartServer();
		GameFixture.Click(GameFixture.Login + "Reconnect");
		// Clicking Reconnect hides the button at once and shows string 90 in the message while the
		// connection is made; LoginAsGuest then waits for the login buttons.
		Assert.Null(GameFixture.Find(GameFixture.Login + "Reconnect"));
		Assert.Equal(CSLocalizedStringScript.GetString(90), Text(GameFixture.Login + "Message/Text"));
		game.LoginAsGuest();
	}

	[Fact]
	public void QuitBoxQuitsOnlyOnOK()
	{
		using GameFixture game = GameFixture.Start();
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "NormalLogin") != null, "the login buttons");
		BackThenQuitBox(383);
		Assert.False(Application.isQuitRequested);

		// On the main menu the box is the logo background's.
		game.LoginAsGuest();
		BackThenQuitBox(383);
		Assert.False(Application.isQuitRequested);
		BackThenQuitBox(382);
		Assert.True(Application.isQuitRequested);
	}

	/// <summary>Back pressed, then the quit box's button with this string: 382 OK, 383 Cancel.</summary>
	static void BackThenQuitBox(int button)
	{
		// Escape is the back key's code in Unity; one frame lets the game open its quit box, and
		// the assert needs an open dialog with a button of that text.
		Input.SimulateKeyDown(KeyCode.Escape);
		Engine.Frame(1f / 30f);
		Assert.True(EtceteraAndroid.AnswerDialog(CSLocalizedStringScript.GetString(button)));
	}

	[Fact]
	public void DropAfterLoginEndsOnLoginScreenAfterNoticeOK()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();

		game.StopServer();
		GameFixture.Until(() => GameFixture.Find(GameFixture.Anchor + "NotificationPanel(Clone)") != null, "the notice");
		Assert.Null(GameFixture.Find(GameFixture.Anchor + "MainMenuPanel(Clone)"));
		Assert.Equal(CSLocalizedStringScript.GetString(400), Text(GameFixture.Anchor + "NotificationPanel(Clone)/Message"));
		// The notice shows over module 1; only its OK leads to module 0 and then the login
		// screen's Reconnect.
		Assert.Equal(1, CSModuleSystemInterface.Instance.CurrentModuleIndex());

		GameFixture.Click(GameFixture.Anchor + "NotificationPanel(Clone)/OK");
		GameFixture.Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 0, "module 0");
		Assert.Null(GameFixture.Find(GameFixture.Anchor + "NotificationPanel(Clone)"));
		GameFixture.Until(() => GameFixture.Find(GameFixture.Login + "Reconnect") != null, "the Reconnect button");
	}
}
