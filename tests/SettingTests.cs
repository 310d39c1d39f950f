/*
 * Opens the settings panel from the main menu after a guest login, and checks the option switches
 * and the credits screen. OpenSettings returns the started fixture, which each test disposes. One
 * test flips two switches, resets the engine, seeds opposite values and adds a fresh
 * CSSaveDataScript to show that the saved values are loaded back. The other opens credits and
 * leaves with the Escape key.
 */
using UnityEngine;
using Xunit;

// Settings from the main menu: the option switches, credits, and the back key.
public class SettingTests
{
	const string Acc = GameFixture.Anchor + "AccessoryButtonPanel(Clone)/";
	const string Setting = GameFixture.Anchor + "SettingPanel(Clone)/";

	static GameFixture OpenSettings()
	{
		GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();
		GameFixture.Click(Acc + "Option");
		// One second of frames lets the panel's opening transition finish before its buttons are
		// clicked.
		Engine.Advance(1f, 1f / 30f);
		return game;
	}

	[Fact]
	public void SwitchesAreSavedAndLoadedAgain()
	{
		using GameFixture game = OpenSettings();
		GameFixture.Click(Setting + "Music");
		GameFixture.Click(Setting + "Control");
		Assert.Equal("OFF", GameFixture.Find(Setting + "Music/OnOff").GetComponent<UILabel>().text);
		Assert.NotNull(GameFixture.Find(Setting + "Control/Gyro"));

		// A new start: the options come back from PlayerPrefs when CSSaveDataScript loads.
		Engine.Reset();
		// Set to the opposite of what was saved, so the asserts pass only if loading overwrote
		// them.
		CSSaveDataScript.m_OptionSaveData.m_MusicOn = true;
		CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer = false;
		new GameObject("Save").AddComponent<CSSaveDataScript>();
		Engine.Frame(1f / 30f);
		Assert.False(CSSaveDataScript.m_OptionSaveData.m_MusicOn);
		// Sound was never switched, so it stays on.
		Assert.True(CSSaveDataScript.m_OptionSaveData.m_SoundOn);
		Assert.True(CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);
	}

	[Fact]
	public void BackKeyClosesCreditsAndBringsTheMenuBack()
	{
		using GameFixture game = OpenSettings();
		Assert.Null(GameFixture.Find(Acc + "Option"));
		GameFixture.Click(Setting + "Credit");
		Engine.Advance(1f, 1f / 30f);
		Assert.Null(GameFixture.Find(Setting));
		GameObject list = GameFixture.Find(GameFixture.Anchor + "CreditPanel(Clone)/List");
		Assert.True(list.transform.localPosition.y > 0f);

		Input.SimulateKeyDown(KeyCode.Escape);
		// 1.5 seconds of frames cover the closing of credits and the menu's return to its resting
		// position.
		Engine.Advance(1.5f, 1f / 30f);
		Assert.Null(GameFixture.Find(GameFixture.Anchor + "CreditPanel(Clone)"));
		Assert.Equal(new Vector3(0f, 0f, 30f), CSMainMenuControlScript.instance.transform.localPosition);
		Assert.NotNull(GameFixture.Find(Acc + "Option"));
	}
}
