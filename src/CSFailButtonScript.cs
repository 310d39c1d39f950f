/*
 * Handles the Home and Retry buttons on the fail screen. A click is ignored while a screen fade is
 * running. Otherwise it logs a stage-end analytics event, chooses the module to load, hides the
 * angel model and starts a one-second fade. FinishFadeOut then switches module, removes itself
 * from the fade callbacks and calls CallFadeOut over half a second.
 */
using UnityEngine;

public class CSFailButtonScript : MonoBehaviour 
{
	public enum FAILBUTTON_TYPE
	{
		HOME = 0,
		RETRY = 1,
	}
	
	public FAILBUTTON_TYPE m_ButtonType;
	
	public CSFailControlScript m_FailControlScript;
	protected CSGlobalDefineScript.GAMEMODULE_TYPE m_ChangeModule;
	
	#region Main Functions
	void OnClick()
	{
		if (CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE) return;
		Time.timeScale = 1;
		CSFadeUIScript.Instance.SetActive (true);
		
		if (m_ButtonType == FAILBUTTON_TYPE.HOME)
		{
			// The map index is the scene type's offset from SCENE_SEA, summed with the level to
			// form the stage id. For example, offset 2 and level 3 give 5.
			int mobMapId = CSSelectScript.m_SelectScene.m_SceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
			int mobLevel = CSSelectScript.m_SelectScene.m_SceneLevel;
			CSFlurryEventHandler.Instance.Stage_End(mobMapId + mobLevel, "DeadHome", CSSaveDataScript.m_GameplayMaxCombo, CSSaveDataScript.m_GameplayGold, CSSaveDataScript.m_GameplayScore);
			m_ChangeModule = CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE;
		}
		else if (m_ButtonType == FAILBUTTON_TYPE.RETRY)
		{
			int mobMapId = CSSelectScript.m_SelectScene.m_SceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
			int mobLevel = CSSelectScript.m_SelectScene.m_SceneLevel;
			CSFlurryEventHandler.Instance.Stage_End(mobMapId + mobLevel, "DeadRetry", CSSaveDataScript.m_GameplayMaxCombo, CSSaveDataScript.m_GameplayGold, CSSaveDataScript.m_GameplayScore);
			// Retry returns straight to gameplay only when IsItemOver reports ITEMBOTHHAVE;
			// otherwise the item-over module is shown first.
			if (CSItemOverControlScript.IsItemOver() == CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
			{
				m_ChangeModule = CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE;
			}
			else 
			{
				m_ChangeModule = CSGlobalDefineScript.GAMEMODULE_TYPE.ITEMOVER_MODULE;
			}
		}
		m_FailControlScript.HideAngel3DModel();
        CSFadeUIScript.CallFadeIn(FinishFadeOut, 1.0f);
        CSAudioManager.PlaySound ((int)CSAudioManager.AUDIO_ID.CLICK);
	}

    void FinishFadeOut()
    {
        CSModuleSystemInterface.Instance.ChangeModule((int)m_ChangeModule);
        if (m_ChangeModule == CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE)
        {
            CSMainMenuControlScript.directOpenStageMenu = true;
        }
        CSFadeUIScript.DestoryFadeInAction(FinishFadeOut);
        CSFadeUIScript.CallFadeOut(null, 0.5f);
    }
	#endregion
}
