using System.Threading;
using UnityEngine;
using Xunit;

// Missions (Main.json's lists): progress from the result screen's calls, the daily slots, the claim through the panel.
public class MissionTests
{
	const string Bar = GameFixture.Anchor + "AccessoryButtonPanel(Clone)/";

	/// <summary>Logs in and selects Sea Park 1 in the stage menu, as a user does before playing it.</summary>
	static void SelectSeaPark1(GameFixture game)
	{
		const string theme = GameFixture.Anchor + "ThemePanel(Clone)/";
		game.LoginAsGuest();
		GameFixture.Click(GameFixture.Anchor + "MainMenuPanel(Clone)/Play");
		GameFixture.Until(() => GameFixture.Find(theme + "SeaTheme") != null && !CSPanelControllerScript.IsMenuFading, "the stage menu");
		GameFixture.Click(theme + "SeaTheme");
		GameFixture.Click(theme + "Levels/Level1");
	}

	/// <summary>The mission calls the result screen makes after a finish of the selected level.</summary>
	static void FinishLevel(CSGlobalDefineScript.STARRNAK_TYPE rank, int coins)
	{
		CSSaveDataScript.m_GameplayRank = rank;
		CSMissionScript.Instance.CountCoinRecord(coins);
		CSMissionScript.Instance.CountRankRecord(rank);
		CSMissionScript.Instance.UpdateMission(true);
	}

	[Fact]
	public void FinishedLevelMissionIsClaimedThroughPanelAndRewardedOnce()
	{
		using GameFixture game = GameFixture.Start();
		SelectSeaPark1(game);
		GameServer.User user = game.Server.GetUser(game.Uid);
		FinishLevel(CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR, 0);
		GameFixture.Until(() => user.Tasks[1].ToString() == "2", "tutorial mission 1 sent as finished");
		Assert.True(CSAccessoryButtonPanelControlScript.instance.m_MissionNotification.activeSelf);

		GameFixture.Until(() => GameFixture.Find(Bar + "Mission") != null && !CSPanelControllerScript.IsMenuFading, "the mission button");
		GameFixture.Click(Bar + "Mission");
		GameObject reward = GameFixture.Find(GameFixture.Anchor + "MissionPanel(Clone)/List/MissionItem(Clone)/Reward");
		Assert.Equal(CSLocalizedStringScript.GetString(624), reward.transform.parent.Find("Desc").GetComponent<UILabel>().text);
		int coins = CSSaveDataScript.m_TotalChildhoodCoins;
		reward.SendMessage("OnClick");
		reward.SendMessage("OnClick");
		GameFixture.Until(() => game.Server.Received(game.Uid).FindAll(m => m == "getTaskReward").Count == 2, "two claims");
		for (int i = 0; i < 30; i++) { Engine.Frame(1f / 30f); Thread.Sleep(5); }

		Assert.Equal(coins + 5, CSSaveDataScript.m_TotalChildhoodCoins);
		Assert.Equal("3", user.Tasks[1].ToString());
		GameFixture.Until(() => user.CCoin == coins + 5, "the new balance on the server");
		Assert.False(CSAccessoryButtonPanelControlScript.instance.m_MissionNotification.activeSelf);
	}

	[Fact]
	public void DailySlotKeepsItsProgressAcrossTheTenSecondRefresh()
	{
		using GameFixture game = GameFixture.Start();
		SelectSeaPark1(game);
		GameServer.User user = game.Server.GetUser(game.Uid);
		// The first tutorial mission done opens the daily slots (at the next 10 s check); the first takes "Earn 100 coins".
		FinishLevel(CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR, 0);
		Engine.Advance(11f);
		FinishLevel(CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR, 60);
		Engine.Advance(11f);
		Assert.Equal('1', user.Tasks[0][0]);
		FinishLevel(CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR, 60);
		GameFixture.Until(() => user.Tasks[0][0] == '2', "daily mission 1 sent as finished");
	}
}
