using UnityEngine;

/// <summary>
/// Game-wide enums and constants. Many values index save arrays or are cast from ints and item
/// ids, so members keep their order; SCENE_TYPE, BIKINI_TYPE, SWIMRING_TYPE, ITEM_TYPE and
/// ANGEL_TYPE names are also PlayerPrefs keys.
/// </summary>
public class CSGlobalDefineScript
{
	/// <summary>
	/// Four levels for each of the four playable scenes (CSDataBaseScript.GetSceneIndex).
	/// </summary>
	public const int TRACK_COUNT = 16;

	public static Vector3 m_UIButtonClickEffectSize = new Vector3(100f, 100f, 1f);

	/// <summary>
	/// Module indices for CSModuleSystemInterface.ChangeModule.
	/// </summary>
	public enum GAMEMODULE_TYPE
	{
		MAINMENU_MODULE = 1,
		GAMEPLAY_MODULE = 2,
		ITEMOVER_MODULE = 6,
	}

	/// <summary>
	/// Nine save slots (m_ThemeSceneSaveData). The playable scenes are 3..6, matching
	/// CSMissionScript.MISSION_SCENE; the tutorial is 8.
	/// </summary>
	public enum SCENE_TYPE
	{
		SCENE_SEA = 3,
		SCENE_TITANIC = 4,
		SCENE_SKYPARK = 5,
		SCENE_SPACE = 6,
		SCENE_CAPTURE = 7,
		SCENE_TUTORIAL = 8,
	}

	/// <summary>
	/// A smaller value is a better rank; RANK_MAX means no rank yet.
	/// </summary>
	public enum STARRNAK_TYPE
	{
		RANK_3STAR = 0,
		RANK_2STAR,
		RANK_1STAR,
		RANK_MAX,
	}

	/// <summary>
	/// A smaller value is a better photo; MAX means none selected.
	/// </summary>
	public enum PHOTORANK_TYPE
	{
		EXCELLENT = 0,
		GREAT,
		GOOD,
		BAD,
		MAX,
	}

	/// <summary>
	/// Indexes the four attribute values; MAX means none selected.
	/// </summary>
	public enum ATTRIBUTE_TYPE
	{
		MOE = 0,
		SEXY,
		ART,
		CREATIVE,
		MAX,
	}

	/// <summary>
	/// The first four are the ones drawn at random for each level.
	/// </summary>
	public enum REFEREE_TYPE
	{
		REFEREE_CHIKE = 0,
		REFEREE_BAKA,
		REFEREE_KIMTAOTI,
		REFEREE_SEANSEAN,
		REFEREE_YUZONE,
		REFEREE_LULUFAN,
		REFEREE_ROBOT,
	}

	public enum ANGEL_TYPE
	{
		ANGEL_01 = 0,
		ANGEL_02,
		ANGEL_03,
		ANGEL_04,
		ANGEL_05,
	}

	/// <summary>
	/// Item id 1000001 is BIKINI_01.
	/// </summary>
	public enum BIKINI_TYPE
	{
		BIKINI_01 = 0, BIKINI_02, BIKINI_03, BIKINI_04, BIKINI_05,
		BIKINI_06, BIKINI_07, BIKINI_08, BIKINI_09, BIKINI_10,
		BIKINI_11, BIKINI_12, BIKINI_13, BIKINI_14, BIKINI_15,
		BIKINI_16, BIKINI_17, BIKINI_18, BIKINI_19, BIKINI_20,
		BIKINI_21, BIKINI_22, BIKINI_23, BIKINI_24, BIKINI_25,
		BIKINI_26, BIKINI_27, BIKINI_28, BIKINI_29, BIKINI_30,
	}

	/// <summary>
	/// Item id 2000001 is SWIMRING_01.
	/// </summary>
	public enum SWIMRING_TYPE
	{
		SWIMRING_01 = 0, SWIMRING_02, SWIMRING_03, SWIMRING_04, SWIMRING_05,
		SWIMRING_06, SWIMRING_07, SWIMRING_08, SWIMRING_09, SWIMRING_10,
		SWIMRING_11, SWIMRING_12, SWIMRING_13, SWIMRING_14,
	}

	/// <summary>
	/// The three item save slots, item ids 3000001..3000003. ITEM_ENERGY is the wing.
	/// </summary>
	public enum ITEM_TYPE
	{
		ITEM_WING = 0,
		ITEM_BUBBLE,
		ITEM_MAGNETE,
		ITEM_ENERGY = ITEM_WING,
	}

	/// <summary>
	/// Three store packs per item, in ITEM_TYPE order.
	/// </summary>
	public enum ITEMSTORE_TYPE
	{
		WING_1 = 0, WING_2, WING_3,
		BUBBLE_1, BUBBLE_2, BUBBLE_3,
		MAGNETE_1, MAGNETE_2, MAGNETE_3,
	}

	/// <summary>
	/// The item category of SendUpdateUserItem.
	/// </summary>
	public enum UPDATE_ITEM_TYPE
	{
		USE = 3,
	}

	public enum ITEMBUY_TYPE
	{
		PRESENT_TYPE = 0,
		ONLYBUY_TYPE,
		BUYBYCHCOIN_TYPE,
		BUYBYCOIN_TYPE,
		RENTBUYBYCOIN_TYPE,
		BOTH_TYPE,
	}

	public enum REWARD_TYPE
	{
		COIN = 0,
		CHILDHOOD_COIN,
		BIKINI,
		SWIMRING,
		ITEM,
	}

	public enum REGION_VERSION
	{
		DEFAULT = 0,
		CHINA,
		USA,
	}

	public enum PANEL_TYPE
	{
		SETTING_PANEL = 0,
		MISSION_PANEL,
		CREDIT_PANEL,
		BIKINISTORE_PANEL,
		SWIMRINGSTORE_PANEL,
		ITEMSTORE_PANEL,
		REFEREE_PANEL,
		IAP_PANEL,
		TUTORIAL_PANEL,
		TUTORIALHINT_PANEL,
		LOGINREWARD_PANEL,
		FACEBOOK_PANEL,
		IAPCOIN_PANEL,
		ITEMOVER_PANEL,
		INVITE_PANEL,
		GIFT_PANEL,
		MAINMENU_PANEL,
		HUD,
		CAPTURE_PANEL,
		RESULT_PANEL,
		FAIL_PANEL,
		TAKEPICTURETUTORIAL_PANEL,
		TUTORIALSTEP_PANEL,
		LOGIN_PANEL,
		SHOPPING_PANEL,
		COLLECT_PANEL,
		THEME_PANEL,
		LEVEL_PANEL,
	}
}
