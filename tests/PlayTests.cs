using UnityEngine;
using Xunit;

// Playing a level: the count down, the run to the sliding line, the slide, gold into the HUD, the item buttons.
public class PlayTests
{
	public const string Hud = GameFixture.Anchor + "HUD(Clone)/";

	/// <summary>Enters SEA level 1 as the character-select menu's PLAY does and runs frames until the slide has started.</summary>
	public static CSSlidingScript Play()
	{
		CSSelectScript.m_SelectScene.m_SceneType = CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
		CSSelectScript.m_SelectScene.m_SceneLevel = 1;
		CSModuleSystemInterface.Instance.ChangeModule(2);
		return Slide();
	}

	/// <summary>From the start of the gameplay module: the count down and the run, until the slide has started.</summary>
	public static CSSlidingScript Slide()
	{
		CSSlidingScript player = GameObject.FindGameObjectWithTag("GamePlayer").GetComponent<CSSlidingScript>();
		CSGamePlayModule module = CSModuleSystemInterface.Instance.CurrentModule().GetComponent<CSGamePlayModule>();
		Engine.Advance(3.9f);
		Assert.Equal(CSGamePlayModule.PLAY_TYPE.COUNT_DOWN, module.PlayType);
		GameFixture.Until(() => module.PlayType == CSGamePlayModule.PLAY_TYPE.SLIDING, "the slide");
		Assert.True(player.IsStart);
		return player;
	}

	[Fact]
	public void RunSlidesAndGoldRaisesGoldComboAndScore()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		CSSlidingScript player = Play();
		Vector3 start = player.transform.position;
		GameFixture.Until(() => CSSaveDataScript.m_GameplayGold == 1, "the first gold");
		Assert.True(player.transform.position.z > start.z + 5f && player.GetSpeed() > 8f);
		Assert.Equal(1, CSSaveDataScript.m_GameplayCombo);
		Assert.Equal(100, CSSaveDataScript.m_GameplayScore);
		UILabel score = GameFixture.Find(Hud + "Score").GetComponent<UILabel>();
		GameFixture.Until(() => score.text == "000000100", "the HUD score");
	}

	[Fact]
	public void ItemButtonUsesAWingOnlyWhenOneIsHeld()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		CSSlidingScript player = Play();
		GameFixture.Find(Hud + "Items/Wing").SendMessage("OnClick");
		Assert.Equal(1f, player.BuffScript.GetSpeedFactor());
		Assert.False(GameFixture.Find(Hud + "Items/Wing").collider.enabled);

		// A new user's gifts hold three wings; claimed, they are there at the next start of the level.
		CSSendPacketScript.SendUseGifts();
		GameFixture.Until(() => CSSaveDataScript.m_ItemSaveArray[(int)CSGlobalDefineScript.ITEM_TYPE.ITEM_WING].m_Count == 3, "the wings");
		player = Play();
		GameFixture.Click(Hud + "Items/Wing");
		Assert.Equal(1.5f, player.BuffScript.GetSpeedFactor());
		Assert.Equal(2, CSSaveDataScript.m_ItemSaveArray[(int)CSGlobalDefineScript.ITEM_TYPE.ITEM_WING].m_Count);
		Assert.Equal("2", GameFixture.Find(Hud + "Items/Wing/Count").GetComponent<UILabel>().text);
		GameFixture.Until(() => game.Server.GetUser(game.Uid).Items[3000001] == 2, "updateUserItem");

		// The next run starts from rest, not at the wing's speed: its first gold scores 100, not 150.
		GameFixture.Until(() => player.GetSpeed() > 12f, "the wing's speed");
		Play();
		GameFixture.Until(() => CSSaveDataScript.m_GameplayGold == 1, "the next run's first gold");
		Assert.Equal(100, CSSaveDataScript.m_GameplayScore);
	}
}
