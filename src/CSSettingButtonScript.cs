/*
 * Routes settings-menu button clicks to the announcement web view or to the credit and invite sub
 * panels.
 */
using UnityEngine;



public class CSSettingButtonScript : MonoBehaviour
{
    public enum BUTTON_TYPE
    {
        COLLECT,
        CREDIT,
        BULLENTIN,
        INVITE,
    }

    public BUTTON_TYPE m_ButtonType;

    void OnClick()
    {
    	// Clicks are ignored while a screen fade or menu fade is running.
    	if (CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE) return;

		if (CSPanelControllerScript.IsMenuFading) return;

        if (m_ButtonType == BUTTON_TYPE.BULLENTIN)
        {
        	CSFlurryEventHandler.Instance.Announce_Clicked();

        	// The web view opens only for a non-empty URL; the click is logged either way.
        	if(CSSaveDataScript.m_AnnounceUrl != null && CSSaveDataScript.m_AnnounceUrl.Length > 0)
        	EtceteraAndroid.showWebView(CSSaveDataScript.m_AnnounceUrl);
        }
        else if (m_ButtonType == BUTTON_TYPE.CREDIT)
        {
        	CSFlurryEventHandler.Instance.Credit_Clicked();

            CSPanelControllerScript.ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.CREDIT_PANEL);
        }
        else if (m_ButtonType == BUTTON_TYPE.INVITE)
        {
            CSPanelControllerScript.ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.INVITE_PANEL);
        }

        // COLLECT has no branch and only plays this sound.
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
    }
}
