/*
 * Tests the buff timer and the gold pick-up on bare objects, without loading a level. The buff
 * test adds a wing buff and checks that a second one is refused while the first lasts. It then
 * advances time past the buff's duration. The gold test builds a HUD by hand, filling its fields
 * with empty objects and widgets, then puts a kinematic collider on the angel layer and a trigger
 * gold obstacle at the same origin, so the next frame registers the touch.
 */
using UnityEngine;
using Xunit;

// The rules of the sliding run that live in the buffs and the gold pick-up.
public class SlidingTests
{
	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	[Fact]
	public void BuffSpeedFactorLastsForItsDurationOnly()
	{
		Engine.Reset();
		CSBuffScript buff = Add<CSBuffScript>("GamePlayer");
		Assert.True(buff.AddBuff(CSBuffScript.BUFF_TYPE.WING, true));
		// A second wing while the first is still active returns false.
		Assert.False(buff.AddBuff(CSBuffScript.BUFF_TYPE.WING, true));

		Engine.Advance(1f);
		Assert.Equal(1.5f, buff.GetSpeedFactor());
		Assert.InRange(buff.GetBuffRemainTime(CSBuffScript.BUFF_TYPE.WING), 0.1f, 0.9f);

		// After one second plus a full duration, the buff has ended: the factor returns to 1, the
		// remaining time reads 0, and a new wing is accepted.
		Engine.Advance(buff.m_Duration[(int)CSBuffScript.BUFF_TYPE.WING]);
		Assert.Equal(1f, buff.GetSpeedFactor());
		Assert.Equal(0f, buff.GetBuffRemainTime(CSBuffScript.BUFF_TYPE.WING));
		Assert.True(buff.AddBuff(CSBuffScript.BUFF_TYPE.WING, true));
	}

	[Fact]
	public void GoldPickUpCountsIntoHudGoldComboAndScore()
	{
		Engine.Reset();
		Add<CSSceneManagerScript>("SceneManager").tag = "SceneManager";
		CSHUDScript hud = Add<CSHUDScript>("HUD");
		hud.m_PausePanel = new GameObject("Pause");
		hud.m_PauseButton = new GameObject("PauseButton");
		hud.m_ReplayButton = new GameObject("ReplayButton");
		hud.m_DropWaterArray = new GameObject[0];
		hud.m_TurnLeftButton = new GameObject("TurnLeft");
		hud.m_TurnRightButton = new GameObject("TurnRight");
		hud.m_TurnLeftHint = Add<UISprite>("TurnLeftHint");
		hud.m_TurnRightHint = Add<UISprite>("TurnRightHint");
		hud.m_RollPhoneHint = Add<UISprite>("RollPhoneHint");
		hud.m_InverseTurn = new GameObject("InverseTurn");
		hud.m_SlowDown = new GameObject("SlowDown");
		hud.m_ScoreText = Add<UILabel>("Score");
		hud.m_Pass = Add<UISprite>("Pass");
		hud.m_ComboScript = Add<CSHUDComboScript>("Combo");
		hud.m_ComboScript.m_ComboCount = Add<UILabel>("ComboCount");
		hud.m_ComboScript.m_ComboCountEffect = Add<UILabel>("ComboEffect");
		// One frame lets the scene manager and HUD start before the gold exists.
		Engine.Frame(1f / 30f);

		GameObject angel = new GameObject("Angel");
		angel.layer = LayerMask.NameToLayer("angel");
		angel.AddComponent<BoxCollider>();
		// Unity reports trigger contacts only when one of the two bodies has a rigidbody;
		// kinematic keeps the angel from moving under physics.
		angel.AddComponent<Rigidbody>().isKinematic = true;
		CSObstacleScript gold = Add<CSObstacleScript>("Gold");
		gold.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		Engine.Frame(1f / 30f);

		Assert.Equal(1, CSSaveDataScript.m_GameplayGold);
		Assert.Equal(1, CSSaveDataScript.m_GameplayCombo);
		// Combo 1 is tier 0: 0 * 100 + 100, unscaled without a sliding player.
		Assert.Equal(100, CSSaveDataScript.m_GameplayScore);
		// Unity's overloaded == treats a destroyed object as null, so this passes once the pick-up
		// has destroyed the gold.
		Assert.True(gold == null);
	}
}
