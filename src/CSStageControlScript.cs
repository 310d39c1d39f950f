/*
 * Controls the stage detail panel opened from the theme menu. ChangeLevel fills it for one scene
 * and level and requests its pass ranking, and each rank row is activated and initialized when
 * that ranking arrives. Two pairs of fades exist. FadeIn and FadeOut swap with the theme panel,
 * slide between y = 100 and 0, and hold the menu fading flag and fade mask until they finish. The
 * FromSelect pair fades back from or out to another screen by sliding to y = -100, and it leaves
 * the flag and mask unchanged.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSStageControlScript : MonoBehaviour 
{
	public UIPanel 			m_RootPanel;
	public UISprite 		m_ThemeIcon;
	public UILabel 			m_StageName;
	public UIPanel 			m_RankPanel;
	public GameObject[]		m_RankInfo;
	/// <summary>
	/// The z depth is kept at 25 through every slide, so only x and y are animated.
	/// </summary>
	float 					m_zorder = 25f;
	protected CSGlobalDefineScript.SCENE_TYPE m_sceneType;
	protected int			m_sceneLevel;

	void Awake()
	{
		// Gameplay data is cleared as soon as this panel is created.
		CSSaveDataScript.ClearGameplayData();
	}

	void OnEnable()
	{
		CSReceivePacketScript.onGetPassRankCompleted += OnGetPassRankCompleted;
	}

	void OnDisable()
	{
		CSReceivePacketScript.onGetPassRankCompleted -= OnGetPassRankCompleted;
	}

	/// <summary>
	/// The result value is not checked; each rank row is activated and receives its own index
	/// through "Initial".
	/// </summary>
	void OnGetPassRankCompleted(int result)
	{
		for(int i = 0; i < m_RankInfo.Length; i++)
		{
			m_RankInfo[i].SetActive(true);
			m_RankInfo[i].SendMessage("Initial", i, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void FadeIn()
	{
		GameObject themepanel = CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL);
		themepanel.SetActive(false);

		m_RootPanel.alpha = 0f;
		// The root fade's completion is what ends the fading state, and the rank panel fades with
		// it but has no callback.
		CSCommonFunctionScript.BlendingToOne(m_RootPanel, "alpha", 0.5f, EaseType.EaseOutQuad, FadeInFinish, 0f);

		m_RankPanel.alpha = 0f;
		CSCommonFunctionScript.BlendingToOne(m_RankPanel, "alpha", 0.5f, EaseType.EaseOutQuad, null, 0f);


		// Snaps 100 units up and then slides down to the rest position over 0.75 seconds.
		transform.localPosition = new Vector3(0f, 100f, m_zorder);
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, 0f, m_zorder), 0.75f, EaseType.EaseOutSine, null, 0f);

		CSPanelControllerScript.IsMenuFading = true;
		CSFadeMaskButtonScript.Enable(true);

	}

	public void FadeOut()
	{
		GameObject themepanel = CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL);
		themepanel.SetActive(true);

		// The panel fades out while it slides back up to y = 100; FadeOutFinish then restores the
		// theme menu state and hides the level panel.
		CSCommonFunctionScript.BlendingToZero(m_RootPanel, "alpha", 0.5f, EaseType.EaseOutQuad , FadeOutFinish, 0f);
		CSCommonFunctionScript.BlendingToZero(m_RankPanel, "alpha", 0.5f, EaseType.EaseOutQuad , null, 0f);

		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, 100f, m_zorder), 0.75f, EaseType.EaseOutSine, null, 0f);

		CSPanelControllerScript.IsMenuFading = true;
		CSFadeMaskButtonScript.Enable(true);
	}

	void FadeInFinish()
	{
		CSPanelControllerScript.IsMenuFading = false;
		CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.LEVEL_MENU;
		CSFadeMaskButtonScript.Enable(false);
	}

	void FadeOutFinish()
	{
		CSPanelControllerScript.IsMenuFading = false;
		CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.THEME_MENU;
		CSFadeMaskButtonScript.Enable(false);
		CSPanelControllerScript.HideLevel();
	}

	/// <summary>
	/// Unlike FadeIn, the start position is not reset, so the slide begins wherever
	/// FadeOutFromSelect left the panel, normally y = -100.
	/// </summary>
	public void FadeInFromSelect()
	{
		gameObject.SetActive(true);

		m_RootPanel.alpha = 0f;
		CSCommonFunctionScript.BlendingToOne(m_RootPanel, "alpha", 0.5f, EaseType.EaseOutQuad, FadeInFinish2, 0f);

		m_RankPanel.alpha = 0f;
		CSCommonFunctionScript.BlendingToOne(m_RankPanel, "alpha", 0.5f, EaseType.EaseOutQuad, null, 0f);

		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, 0f, m_zorder), 0.75f, EaseType.EaseOutSine, null, 0f);
		// The accessory panel singleton must exist here, because its mission panel is faded in
		// together with this one.
		CSAccessoryButtonPanelControlScript.instance.FadeInMission();
	}

	public void FadeOutFromSelect()
	{ 
		CSCommonFunctionScript.BlendingToZero(m_RootPanel, "alpha", 0.5f, EaseType.EaseOutQuad , FadeOutFinish2, 0f);
		CSCommonFunctionScript.BlendingToZero(m_RankPanel, "alpha", 0.5f, EaseType.EaseOutQuad , null, 0f);
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, -100f, m_zorder), 0.75f, EaseType.EaseOutSine, null, 0f);
	}

	void FadeInFinish2()
	{
		CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.LEVEL_MENU;
	}
	
	void FadeOutFinish2()
	{
		// Deactivates the panel, and FadeInFromSelect reactivates it before animating.
		gameObject.SetActive(false);
	}

	public void ChangeLevel(CSGlobalDefineScript.SCENE_TYPE scenetype, int sceneLevel)
	{
		m_sceneType = scenetype;
		m_sceneLevel = sceneLevel;

		CSSelectScript.m_SelectScene.m_SceneType = scenetype;
		// The selected scene level is stored one higher than the sceneLevel passed in, so level 0
		// is saved as 1.
		CSSelectScript.m_SelectScene.m_SceneLevel = sceneLevel + 1;

		// The scene index identifies the level for the rank request, and a separate stage index
		// picks the displayed name.
		int sceneIndex = CSDataBaseScript.GetSceneIndex(scenetype, sceneLevel);
		CSSendPacketScript.SendGetPassRank(sceneIndex);

		int stageIndex = CSDataBaseScript.GetStageIndex(scenetype, sceneLevel);
		m_StageName.text = CSDataBaseScript.instance.m_iahStageNames[stageIndex];
		m_StageName.transform.localScale = new Vector3(40f, 50f, 1f);

		// Only the four listed scene types set an icon; any other type keeps the previous sprite.
		if( scenetype == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA )
			m_ThemeIcon.spriteName = "UIScenes_01";
		else if( scenetype == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC )
			m_ThemeIcon.spriteName = "UIScenes_02";
		else if( scenetype == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK )
			m_ThemeIcon.spriteName = "UIScenes_03";
		else if( scenetype == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE )
			m_ThemeIcon.spriteName = "UIScenes_04";
	}


	public void ShowDressUpPanel()
	{
		GameObject go = CSPanelControllerScript.ShowShopping();
		CSCharacterSelectMenuControlScript script = go.GetComponent<CSCharacterSelectMenuControlScript>();
		// preMenu is set before FadeIn is sent, so the shopping menu already knows to return to
		// this panel.
		script.preMenu = this.gameObject;
		go.SendMessage("FadeIn");
	}

}
