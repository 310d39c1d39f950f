/*
 * Backs out of the menu on a button click or the Escape key. An open sub panel is closed first;
 * otherwise the panel for the current menu type is told to fade out.
 */
using UnityEngine;

public class CSExitButtonScript : MonoBehaviour 
{
	public	GameObject	m_MenuRoot;

	void		Update ( )
	{
		if ( Input.GetKeyDown ( KeyCode.Escape ) == true )
		{
			OnClick ( );
		}
	}

	void					OnClick ( )
	{
		// The sound plays before the fading guard, so it is heard even when the click is ignored.
		CSAudioManager.PlaySound ( (int)CSAudioManager.AUDIO_ID.CLICK );

		if ( CSPanelControllerScript.IsMenuFading == true )
			return;

		if ( CSPanelControllerScript.CurrentPanel != null )
		{
			CSPanelControllerScript.HideSubPanel ( );
			return;
		}

		GameObject		menuPanel = null;
		// Menu types not listed here leave menuPanel null, so nothing happens.
		switch ( CSPanelControllerScript.MenuType )
		{
		case CSPanelControllerScript.MENU_TYPE.THEME_MENU:
			{
				menuPanel = CSPanelControllerScript.GetPanel ( CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL );
				break;
			}
		case CSPanelControllerScript.MENU_TYPE.LEVEL_MENU:
			{
				menuPanel = CSPanelControllerScript.GetPanel ( CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL );
				break;
			}
		case CSPanelControllerScript.MENU_TYPE.SELECT_MENU:
			{
				menuPanel = CSPanelControllerScript.GetPanel ( CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL );
				break;
			}
		}
		
		
		if ( menuPanel != null )
		{			
			menuPanel.SendMessage ( "FadeOut" );
		}
	}
}
