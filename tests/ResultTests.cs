/*
 * Runs a level to its end through photo mode and the result screen, and checks what finishing
 * saves and where retry leads. FinishAndPickPhoto plays SEA level 1, clicks the camera button
 * three times, picks the first photo, and runs one more frame once the result panel exists. One
 * test compares local save data, PlayerPrefs and the server's user record with the run's score and
 * gold. The other sets the rented bikini's count to zero after the run, so retry leads to the
 * item-over module.
 */
using UnityEngine;
using Xunit;

// Finishing a level: photo mode, the photo choice, the result screen and its retry.
public class ResultTests
{
	const string Capture = GameFixture.Anchor + "CapturePanel(Clone)/";
	const string Result = GameFixture.Anchor + "ResultPanel(Clone)/";

	/// <summary>Plays SEA 1 over its finish line, takes three photos and picks the first: the result screen.</summary>
	static void FinishAndPickPhoto()
	{
		PlayTests.Play();
		GameFixture.Until(() => GameFixture.Find(Capture + "CaptureUI/CameraButton") != null, "photo mode");
		for (int i = 0; i < 3; i++)
			GameFixture.Click(Capture + "CaptureUI/CameraButton");
		GameFixture.Until(() => GameFixture.Find(Capture + "SelectPhoto") != null, "the photo choice");
		GameFixture.Click(Capture + "SelectPhoto/Photo1/Photo");
		GameFixture.Until(() => GameFixture.Find(Result) != null, "the result screen");
		// One extra frame after the panel appears lets its scripts start before the tests read it.
		Engine.Frame(1f / 30f);
	}

	[Fact]
	public void FinishedRunSavesBestScoreAndCoinsAndSendsTheScore()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();
		// Read after the login reward is closed, so the later total should differ only by the
		// run's gold.
		int coins = CSSaveDataScript.m_TotalCoins;
		FinishAndPickPhoto();
		int score = CSSaveDataScript.m_GameplayScore, gold = CSSaveDataScript.m_GameplayGold;
		Assert.True(score > 0 && gold > 0);
		Assert.Equal(3, CSModuleSystemInterface.Instance.CurrentModuleIndex());
		Assert.Equal(score, PlayerPrefs.GetInt("SCENE_SEAScore0"));
		Assert.Equal(coins + gold, CSSaveDataScript.m_TotalCoins);
		Assert.True(CSPhotoAlbumDataScript.CheckPhotoInCollect(CSGlobalDefineScript.BIKINI_TYPE.BIKINI_01));

		GameServer.User user = game.Server.GetUser(game.Uid);
		// Server updates arrive asynchronously, so this waits; SceneFlag[0] set to '2' marks SEA
		// level 1 as finished.
		GameFixture.Until(() => user.Scores[0] == score && user.GCoin == coins + gold && user.SceneFlag[0] == '2', "the saved run");
		Assert.Contains("updateScore", game.Server.Received(game.Uid));
		// Three seconds of frames let the result labels fill before they are read.
		Engine.Advance(3f);
		Assert.Equal(gold.ToString(), GameFixture.Find(Result + "Reward/Coin").GetComponent<UILabel>().text);
		Assert.Equal(score.ToString("000000000"), GameFixture.Find(Result + "Rank/Player/Score").GetComponent<UILabel>().text);
	}

	[Fact]
	public void RetryGoesToItemOverWhenTheRentalHasRunOut()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		// A rented bikini, as the dress-up menu leaves the choice and the server's item list counts it.
		CSSelectScript.m_SelectBikini.m_BikiniType = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_02;
		CSSaveDataScript.RestoreItem(1000002, 1);
		FinishAndPickPhoto();
		// The count drops to zero only after the run, so the level is still playable but retry
		// finds the rental gone.
		CSSaveDataScript.RestoreItem(1000002, 0);
		GameFixture.Click(Result + "Retry");
		GameFixture.Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 6, "the item-over module");
		Assert.NotNull(GameFixture.Find(GameFixture.Anchor + "ItemOverPanel(Clone)"));
		Assert.Null(GameFixture.Find(Result));
	}
}
