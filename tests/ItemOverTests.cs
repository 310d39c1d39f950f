using UnityEngine;
using Xunit;

// The item-over module, entered as a retry enters it when the worn rental has run out.
public class ItemOverTests
{
	const string Panel = GameFixture.Anchor + "ItemOverPanel(Clone)/";

	static string Text(string path) { return GameFixture.Find(path).GetComponent<UILabel>().text; }

	[Fact]
	public void UsedUpBikiniShowsItAndItsNoticeAndPlayGoesOnAfterTheNotice()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		// No save call chooses a bikini, so the selection is set here.
		CSSelectScript.m_SelectBikini.m_BikiniType = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_05;
		CSSaveDataScript.RestoreItem(1000005, 0);
		CSModuleSystemInterface.Instance.ChangeModule(6);
		Engine.Frame(1f / 30f);

		string name = CSLocalizedStringScript.GetString(2105);
		Assert.Equal(name, Text(Panel + "BikiniItem/Name"));
		Assert.Equal("140", Text(Panel + "BikiniItem/RentPrice"));
		Assert.Null(GameFixture.Find(Panel + "SwimringItem"));
		Assert.Equal(string.Format(CSLocalizedStringScript.GetString(371), name), Text(Panel + "Notification/Message"));

		Engine.Advance(5f);
		GameFixture.Click(Panel + "PlayButton");
		Assert.Equal(string.Format(CSLocalizedStringScript.GetString(373), name), Text(Panel + "Notification/Message"));
		Engine.Advance(3f);
		Assert.Equal(6, CSModuleSystemInterface.Instance.CurrentModuleIndex());
		GameFixture.Until(() => CSModuleSystemInterface.Instance.CurrentModuleIndex() == 2 && !CSFadeUIScript.Instance.activeSelf, "gameplay");
	}
}
