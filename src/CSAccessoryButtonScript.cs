/*
 * Handles clicks on the menu's accessory buttons and picks an action from the button type set on
 * the component. Clicks are ignored while a screen fade or menu fade is running. Otherwise most
 * types open a sub panel and MAIL opens the mail composer. The two store types also drive a yellow
 * or white press tint on up to three sprites.
 */
using UnityEngine;

public class CSAccessoryButtonScript : MonoBehaviour
{
	public	enum		BUTTON_TYPE
	{		
		MISSION,
		BULLETIN,
		CREDIT,
		OPTION,
		IAP,
		COIN_IAP,
		MAIL,
		INVITE,
		GIFT
	}

	public	BUTTON_TYPE		m_ButtonType;


	protected	CSGlobalDefineScript.GAMEMODULE_TYPE		m_ChangeModule;
	public	UISprite	     m_ChangeTarget;
	public	UISprite		m_ChangeTarget2;
	public	UISprite        m_ChangeTarget3;

	void 		OnClick ( )
	{
		// Both guards return before the click sound, so blocked clicks are silent.
		if ( CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE )
			return;


		if ( CSPanelControllerScript.IsMenuFading == true )
			return;

		if ( m_ButtonType == BUTTON_TYPE.CREDIT ) {
			CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.CREDIT_PANEL );
		} else if ( m_ButtonType == BUTTON_TYPE.MISSION ) {
			// At the tutorial step that asks for this button, the click moves the tutorial on to
			// the reward step before the mission panel opens.
			if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_MISSION_BUTTON )
			{
				CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.GET_MISSIONREWARD;			
				CSTutorialStepScript.ChangeStep ( true );
			}
			
			CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.MISSION_PANEL );
						
		} else if ( m_ButtonType == BUTTON_TYPE.OPTION ) {
			CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.SETTING_PANEL );
		} else if ( m_ButtonType == BUTTON_TYPE.IAP ) {
			
			// Resets the tint that OnPress applied; Unity's implicit bool check skips sprites that
			// are unassigned or destroyed.
			if (m_ChangeTarget) {
				m_ChangeTarget.color = Color.white;
			}			
			
			if (m_ChangeTarget2) {
				m_ChangeTarget2.color = Color.white;
			}

			if (m_ChangeTarget3) {
				m_ChangeTarget3.color = Color.white;
			}		
			
			// The store opens only when no sub panel is open or the open one's name lacks
			// "IAPStore", so a click while the store is already showing does not open it again.
			if ( CSPanelControllerScript.CurrentPanel == null || CSPanelControllerScript.CurrentPanel.name.Contains ( "IAPStore" ) == false )
				CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.IAP_PANEL );
		} else if ( m_ButtonType == BUTTON_TYPE.COIN_IAP ) {
			

			if (m_ChangeTarget) {
				m_ChangeTarget.color = Color.white;
			}
			if (m_ChangeTarget2) {
				m_ChangeTarget2.color = Color.white;
			}
			if (m_ChangeTarget3) {
				m_ChangeTarget3.color = Color.white;
			}
			
			// "IAPCoinStore" does not contain "IAPStore", so each store button checks only for its
			// own panel.
			if ( CSPanelControllerScript.CurrentPanel == null || CSPanelControllerScript.CurrentPanel.name.Contains ( "IAPCoinStore" ) == false )
				CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.IAPCOIN_PANEL );
		} else if ( m_ButtonType == BUTTON_TYPE.MAIL ) {
			
			CSEtceteraScript.ShowMailComposer ( );
			
		}
		else if ( m_ButtonType == BUTTON_TYPE.INVITE ) {

			CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.INVITE_PANEL );
		}
		else if ( m_ButtonType == BUTTON_TYPE.GIFT ) {
				CSPanelControllerScript.ShowSubPanel ( CSGlobalDefineScript.PANEL_TYPE.GIFT_PANEL );
		}
		
		// Reached for every button type that passed the guards, including BULLETIN, which has no
		// branch of its own.
		CSAudioManager.PlaySound ( (int)CSAudioManager.AUDIO_ID.CLICK );
	}

	/// <summary>
	/// Tints the labels yellow while pressed and back to white on release.
	/// </summary>
	void	OnPress ( bool isPressed )		
	{
		if (m_ButtonType == BUTTON_TYPE.IAP || m_ButtonType == BUTTON_TYPE.COIN_IAP)
		{
			if (m_ChangeTarget) {
				m_ChangeTarget.color = isPressed ? Color.yellow : Color.white;
			}	
			
			if (m_ChangeTarget2) {
				m_ChangeTarget2.color = isPressed ? Color.yellow : Color.white;
			}

			if (m_ChangeTarget3) {
				m_ChangeTarget3.color = isPressed ? Color.yellow : Color.white;
			}		
		}
	}

	void		FinishFadeOut ( )
	{
		// Switches the module first, then unregisters this callback from the fade-in action so it
		// cannot fire again, then starts a 0.5 s fade-out with no callback.
		CSModuleSystemInterface.Instance.ChangeModule ( ( int ) m_ChangeModule );			


		CSFadeUIScript.DestoryFadeInAction ( FinishFadeOut );
		
		CSFadeUIScript.CallFadeOut ( null, 0.5f );			
	}

}
