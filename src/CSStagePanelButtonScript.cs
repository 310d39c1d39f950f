/*
 * Handles the play and dress-up buttons on the stage panel. Play starts only when
 * CSItemOverControlScript reports ITEMBOTHHAVE, and otherwise it shows a notification. Once
 * started, it blocks further clicks, fades the screen in, and at the end hides the menus, switches
 * to the gameplay module and fades back out.
 */
using UnityEngine;

public class CSStagePanelButtonScript : MonoBehaviour 
{
    public enum FUNCTION : int
    {
        NONE,
        PLAY,
        DRESSUP
    }

	public FUNCTION 		m_function;
    public CSStageControlScript m_rootPanel;
	/// <summary>
	/// Stays true from the start of the play fade until FadeInFinish, so repeated taps are ignored.
	/// </summary>
	bool					m_isFading = false;


	void OnClick()
	{
		if(m_isFading == true)
			return;

		switch(m_function)
		{
		case FUNCTION.PLAY:
			ReadyToPlay();
			break;
		case FUNCTION.DRESSUP:
            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
            m_rootPanel.ShowDressUpPanel();
			break;
		}
	}
	
	void ReadyToPlay()
	{
		CSItemOverControlScript.ITEMOVER_TYPE type = CSItemOverControlScript.IsItemOver();
		// Any result other than ITEMBOTHHAVE stops here with a notification, and nothing is faded
		// or hidden.
		if(type != CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
		{
			GameObject notificator = CSPanelControllerScript.ShowNotification();
			notificator.SendMessage("Show", CSLocalizedStringScript.GetString(375), SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		CSPanelControllerScript.HideSubPanel();
		
		m_isFading = true;
		CSFadeMaskButtonScript.Enable(true);
		CSAudioManager.PlaySound(2);
		CSCallSubPanelScript.m_IsGoToGamePlay = true;

		CSFadeUIScript.Instance.SetActive(true);
		CSFadeUIScript.CallFadeIn(FadeInFinish, 1f);
	}
	
	void FadeInFinish()
	{
		// The callback removes itself first, so a later fade does not run it again.
		CSFadeUIScript.DestoryFadeInAction(FadeInFinish);
		
		m_isFading = false;
		CSFadeMaskButtonScript.Enable(false);
		CSPanelControllerScript.HideShopping();
		CSPanelControllerScript.HideLevel();
		CSPanelControllerScript.HideTheme();
		
		// The module switches while the screen is fully covered, and the half-second fade-out then
		// reveals gameplay.
		CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE);
		CSFadeUIScript.CallFadeOut(null, 0.5f);
	}
}
