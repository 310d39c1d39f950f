/*
 * Drives the game's client network scripts against an in-process game server on a loopback port.
 * Setup resets the engine, writes a settings file with a free port into a temporary content root,
 * and copies the two reward tables there. It then builds the tagged objects and network components
 * and runs one frame so they start. Until pumps frames until a condition holds. The first test
 * logs in, checks coins and invite code, then sets a scene flag and reads it back with getScene;
 * the second connects with no server running and waits for the error callback.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The game's network path: CSSocketClient, CSConnectionScript, CSSendPacketScript and
// CSReceivePacketScript against the server stand-in, with a settings file of the test's own.
public class NetworkTests
{
	/// <summary>A content root whose settings file names a free port; the client and the server read it.</summary>
	static string Setup()
	{
		Engine.Reset();
		// Port 0 lets the system pick a free port; stopping the probe at once leaves that port for
		// the server, or unclaimed in the refused-connection test.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string root = Path.Combine(Path.GetTempPath(), "network-tests");
		Directory.CreateDirectory(Path.Combine(root, "Data"));
		File.WriteAllText(Path.Combine(root, "Data", "ServerConfig.txt"), "host=127.0.0.1\nport=" + port + "\n");
		foreach (string table in new[] { "LoginReward.txt", "InviteReward.txt" })
			File.Copy(Path.Combine(AppContext.BaseDirectory, "../../../../Resources/Data", table), Path.Combine(root, "Data", table), true);
		// The root is set only after its files are written and before the components that read it
		// are created.
		Engine.ContentRoot = root;
		new GameObject("AngelViewCamera").tag = "AngelViewCamera";
		new GameObject("Angel").tag = "Angel";
		GameObject network = new GameObject("Network");
		network.AddComponent<CSSaveDataScript>();
		network.AddComponent<CSDataBaseScript>();
		network.AddComponent<CSReceivePacketScript>();
		network.AddComponent<CSConnectionScript>();
		// One frame lets the new components run their start-up before a test uses them.
		Engine.Frame(1f / 30f);
		return root;
	}

	static void Until(Func<bool> done)
	{
		// At most 200 frames, each with a 10 ms sleep, gives socket work about two seconds of real
		// time; the final assert fails the test if the condition never held.
		for (int i = 0; i < 200 && !done(); i++) { Engine.Frame(1f / 30f); Thread.Sleep(10); }
		Assert.True(done());
	}

	[Fact]
	public void LoginThenGetSceneFillSaveData()
	{
		using GameServer.Server server = GameServer.Server.Start(-1, Setup());
		bool loggedIn = false;
		// Subscribed before connecting so the login reply cannot arrive unobserved.
		Action onLogin = () => loggedIn = true;
		CSReceivePacketScript.onLoginCompleted += onLogin;
		try
		{
			CSConnectionScript.ConnectToServer();
			Until(() => CSSocketClient.Instance.isConnected);
			// Zeroed so the asserted 600 can come only from the login reply.
			CSSaveDataScript.m_TotalCoins = 0;
			CSSendPacketScript.SendLogin();
			Until(() => loggedIn);
			string uid = SystemInfo.deviceUniqueIdentifier;
			// A new user's 500 and the first login day's 100.
			Assert.Equal(600, CSSaveDataScript.m_TotalCoins);
			Assert.Equal(server.GetUser(uid).InviteCode, CSSaveDataScript.m_inviteCode);

			// Scene index 5 is scene 4, level 1: its first clear is stored and comes back with getScene.
			CSSaveDataScript.m_ThemeSceneSaveData[4].m_IsFinishFirst[1] = false;
			CSSaveDataScript.m_ThemeSceneSaveData[4].m_LevelUnLock[1] = false;
			// Sent before getScene; the last assert checks that the server received the three
			// methods in exactly this order.
			CSSendPacketScript.SendUpdateSceneFlag(2, 5);
			CSSendPacketScript.SendGetScene();
			// The wait ends only when the server has logged getScene and the client's save data
			// has been updated.
			Until(() => server.Received(uid).Contains("getScene") && CSSaveDataScript.m_ThemeSceneSaveData[4].m_IsFinishFirst[1]);
			Assert.True(CSSaveDataScript.m_ThemeSceneSaveData[4].m_LevelUnLock[1]);
			Assert.False(CSSaveDataScript.m_ThemeSceneSaveData[4].m_LevelUnLock[0]);
			Assert.Equal(new[] { "login", "updateSceneFlag", "getScene" }, server.Received(uid));
		}
		finally
		{
			// These handlers are static events, so they are removed and the engine reset even when
			// an assert fails.
			CSReceivePacketScript.onLoginCompleted -= onLogin;
			Engine.Reset();
		}
	}

	[Fact]
	public void RefusedConnectionReachesErrorPath()
	{
		// No server is started, so the port Setup freed has no listener and the connect is
		// refused.
		Setup();
		string message = null;
		Action<CSSocketErrorCode, string> onError = (code, text) => message = text;
		CSConnectionScript.onConnectError += onError;
		try
		{
			CSConnectionScript.ConnectToServer();
			Until(() => message != null);
			Assert.False(CSSocketClient.Instance.isConnected);
		}
		finally
		{
			CSConnectionScript.onConnectError -= onError;
			Engine.Reset();
		}
	}
}
