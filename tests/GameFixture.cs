using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// A new start of the game as the host makes it: the startup prefab Main.json on a fresh device
/// (its own GAME_DATA_PATH) against the server stand-in in this process. The content is a copy of
/// Resources/ whose ServerConfig names a free port, so a server left running on the configured
/// port does not meet the tests. Use it as `using GameFixture game = GameFixture.Start();`.
/// </summary>
public class GameFixture : IDisposable
{
	/// <summary>The object path of the UI anchor: panels, notices and reward pop-ups are its children.</summary>
	public const string Anchor = "Main/UI/Camera/Anchor/";
	public const string Login = Anchor + "LoginPanel(Clone)/";

	static string s_Root;
	static int s_Port;
	static GameFixture s_Last;

	public GameServer.Server Server;
	public GameObject Main;

	/// <summary>The uid that login sends: this device's id.</summary>
	public string Uid { get { return SystemInfo.deviceUniqueIdentifier; } }

	/// <summary>A new start; a fixture that a test did not dispose is ended first, so its server frees the port.</summary>
	public static GameFixture Start(bool serverRunning = true)
	{
		if (s_Last != null) s_Last.StopServer();
		NewProcess();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Engine.ContentRoot = Content();
		GameFixture game = s_Last = new GameFixture();
		if (serverRunning) game.StartServer();
		game.Main = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Main"));
		game.Main.name = "Main";
		Engine.Frame(1f / 30f);
		return game;
	}

	static string Content()
	{
		if (s_Root != null) return s_Root;
		string source = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../Resources"));
		string root = Path.Combine(Path.GetTempPath(), "game-tests", "Resources-" + Guid.NewGuid().ToString("N"));
		foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(root, Path.GetRelativePath(source, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		s_Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		File.WriteAllText(Path.Combine(root, "Data", "ServerConfig.txt"), "host=127.0.0.1\nport=" + s_Port + "\n");
		return s_Root = root;
	}

	public void StartServer() { Server = GameServer.Server.Start(-1, s_Root); }

	public void StopServer()
	{
		if (Server != null) Server.Stop();
		Server = null;
	}

	/// <summary>The active object at a path, or null.</summary>
	public static GameObject Find(string path) { return GameObject.Find("/" + path); }

	/// <summary>A click as the host makes it: OnClick to the active object, when its collider is on.</summary>
	public static void Click(string path)
	{
		GameObject g = Find(path);
		Assert.True(g != null && g.collider != null && g.collider.enabled, "not clickable: " + path);
		g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Frame(1f / 30f);
	}

	/// <summary>Runs frames, with real time for the server's replies, until done (at most 10 s).</summary>
	public static void Until(Func<bool> done, string what = "condition")
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done() && DateTime.Now < end) { Engine.Frame(1f / 30f); Thread.Sleep(5); }
		Assert.True(done(), "timed out waiting for " + what);
	}

	/// <summary>From the login screen: the guest login and its OK, up to the main menu once the fade and its buttons are done.</summary>
	public void LoginAsGuest()
	{
		Until(() => Find(Login + "NormalLogin") != null, "the login buttons");
		Click(Login + "NormalLogin");
		Click(Login + "Message/OK");
		Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 1 && !CSFadeUIScript.Instance.activeSelf
			&& !CSPanelControllerScript.IsMenuFading, "the main menu");
	}

	/// <summary>On the main menu after the day's first login: waits for the login reward, closes its pop-up and the panel.</summary>
	public void CloseLoginReward()
	{
		Until(() => Find(Anchor + "RewardNotification(Clone)/Root/OK") != null, "the login reward");
		Click(Anchor + "RewardNotification(Clone)/Root/OK");
		Click(Anchor + "LoginRewardPanel(Clone)/Close");
		Engine.Advance(1f, 1f / 30f);
	}

	/// <summary>The game closed and started again on this device (its GAME_DATA_PATH kept) against the same server.</summary>
	public void Restart()
	{
		NewProcess();
		Main = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Main"));
		Main.name = "Main";
		Engine.Frame(1f / 30f);
	}

	/// <summary>The engine emptied, and the game's statics that a new process would start without: the
	/// connection state, the product table, the player's selections and the album's page.</summary>
	static void NewProcess()
	{
		Engine.Reset();
		foreach (string name in new[] { "s_connected", "s_backToLogin" })
			typeof(CSConnectionScript).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		CSIAP.s_identifierToType.Clear();
		CSSelectScript.m_SelectAngel = new CSSelectScript.CSSelectAngel();
		CSSelectScript.m_SelectBikini = new CSSelectScript.CSSelectBikini();
		CSSelectScript.m_SelectScene = new CSSelectScript.CSSelectScene();
		CSSelectScript.m_SelectSwimring = new CSSelectScript.CSSelectSwimring();
		CSCollectBikiniAngelSelectScript.m_BikiniTypeIndex = 0;
	}

	public void Dispose()
	{
		StopServer();
		Engine.Reset();
	}
}
