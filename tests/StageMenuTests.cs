using System.IO;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The stage menu from the main menu's PLAY: buying a level with coins, and the level panel's friends' ranking.
public class StageMenuTests
{
	const string Theme = GameFixture.Anchor + "ThemePanel(Clone)/";
	const string Rank = GameFixture.Anchor + "LevelPanel(Clone)/Rank/";

	static string Text(string path) { return GameFixture.Find(path).GetComponent<UILabel>().text; }

	/// <summary>A user's record made by its own login on the server, with a best score on SEA level 1 (index 0).</summary>
	static GameServer.User Record(GameServer.Server server, string uid, int score)
	{
		using TcpClient client = new TcpClient("127.0.0.1", server.Port);
		StreamWriter w = new StreamWriter(client.GetStream()) { AutoFlush = true };
		w.Write("{\"method\":\"login\",\"data\":{\"uid\":\"" + uid + "\"}}\n{\"method\":\"updateScore\",\"data\":{\"number\":0,\"score\":" + score + "}}\n");
		GameFixture.Until(() => server.Received(uid).Contains("updateScore"), "the record of " + uid);
		return server.GetUser(uid);
	}

	static void OpenStageMenu(GameFixture game)
	{
		game.LoginAsGuest();
		GameFixture.Click(GameFixture.Anchor + "MainMenuPanel(Clone)/Play");
		GameFixture.Until(() => GameFixture.Find(Theme + "Levels/Level1") != null && !CSPanelControllerScript.IsMenuFading, "the stage menu");
	}

	[Fact]
	public void LevelIsBoughtWithEnoughCoinsAndRefusedWithout()
	{
		using GameFixture game = GameFixture.Start();
		GameServer.User user = Record(game.Server, game.Uid, 0);
		// SEA level 1 and TITANIC level 1 finished: SEA level 2 (50 coins) and TITANIC level 2 (100) can be bought.
		user.SceneFlag[0] = user.SceneFlag[4] = '2';
		user.GCoin = 60;
		OpenStageMenu(game);

		GameFixture.Click(Theme + "Levels/Level2/BuyButton");
		Assert.Null(GameFixture.Find(Theme + "Levels/Level2/BuyButton"));
		GameFixture.Until(() => user.SceneFlag[1] == '1' && user.GCoin == 10, "updateSceneFlag and updateUserData");

		GameFixture.Click(Theme + "TitanicTheme");
		GameFixture.Click(Theme + "Levels/Level2/BuyButton");
		Assert.NotNull(GameFixture.Find(GameFixture.Anchor + "IAPCoinPanel(Clone)"));
		Assert.False(CSSaveDataScript.m_ThemeSceneSaveData[(int)CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC].m_LevelUnLock[1]);
		Assert.Equal(10, CSSaveDataScript.m_TotalCoins);
	}

	[Fact]
	public void PassRankReplyFillsRankRowsInScoreOrder()
	{
		using GameFixture game = GameFixture.Start();
		Record(game.Server, "friendA", 500);
		Record(game.Server, "friendB", 900);
		Record(game.Server, game.Uid, 700);
		OpenStageMenu(game);

		GameFixture.Click(Theme + "Levels/Level1");
		GameFixture.Until(() => GameFixture.Find(Rank + "Friend2") != null && Text(Rank + "Friend1/Score") == "000000900"
			&& Text(Rank + "Friend2/Score") == "000000500" && Text(Rank + "Player/Score") == "000000700", "the rank rows");
		Assert.Equal("Sea Park 1", Text(GameFixture.Anchor + "LevelPanel(Clone)/StageName"));
		// The player's 700 comes between the friends' 900 and 500.
		Assert.Equal(new[] { "1", "000000900", "3", "000000500", "2" }, new[] { Text(Rank + "Friend1/Order"),
			Text(Rank + "Friend1/Score"), Text(Rank + "Friend2/Order"), Text(Rank + "Friend2/Score"), Text(Rank + "Player/Order") });
		Assert.Null(GameFixture.Find(Rank + "Friend3/Order"));
	}
}
