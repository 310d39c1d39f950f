using UnityEngine;
using Xunit;

// Falling off the track: the fail module, and its Retry into the level or, when the rental has run out, the item-over screen.
public class FailTests
{
	const string Fail = GameFixture.Anchor + "FailPanel(Clone)/Panel/";

	/// <summary>Slides, holds the right turn button until she has steered off the track and fallen, and waits for the fail screen.</summary>
	static void SlideOffTheTrack(CSSlidingScript player)
	{
		GameFixture.Find(PlayTests.Hud + "TurnRightButton").SendMessage("OnPress", true);
		GameFixture.Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 5 && !CSFadeUIScript.Instance.activeSelf, "the fail screen");
		Assert.False(player.IsStart);
		Assert.Null(GameFixture.Find(PlayTests.Hud));
		Engine.Advance(2f);
	}

	[Fact]
	public void LeavingTheTrackFailsAndRetryPlaysAgainOrShowsTheItemOverScreen()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		SlideOffTheTrack(PlayTests.Play());
		GameFixture.Click(Fail + "RetryButton");
		GameFixture.Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 2, "gameplay");

		// The worn bikini's rental has run out by the second fall: Retry opens the item-over screen.
		SlideOffTheTrack(PlayTests.Slide());
		CSSelectScript.m_SelectBikini.m_BikiniType = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_05;
		GameFixture.Click(Fail + "RetryButton");
		GameFixture.Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 6, "the item-over screen");
		Assert.NotNull(GameFixture.Find(GameFixture.Anchor + "ItemOverPanel(Clone)"));
	}
}
