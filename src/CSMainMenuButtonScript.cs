/*
 * Routes a main-menu button click to the CSMainMenuControlScript panel named by m_function, after
 * playing the click sound and closing any open sub-panel.
 */
using UnityEngine;

public class CSMainMenuButtonScript : MonoBehaviour 
{
    public enum FUNCTION
    {
        NONE,
        COLLECT,
        DRESSUP,
        PLAY
    }

	public FUNCTION						m_function;
	public CSMainMenuControlScript		m_mainMenuPanel;
	
	public CSMainMenuButtonScript()
	{

	}//End:Constructor
    
	void OnClick()
	{
		// Clicks are dropped while a screen fade runs or while the main menu panel is sliding.
		// NONE passes these checks but opens nothing.
		if(CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE)
		{
			return;
		}

		if(m_mainMenuPanel.isFading)
		{
			return;
		}
			
		CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
		
	    CSPanelControllerScript.HideSubPanel();
        
        switch(m_function)
        {
        case FUNCTION.COLLECT:
        {
            m_mainMenuPanel.ShowCollect();
            break;
        }
            
        case FUNCTION.DRESSUP:
        {
            
            m_mainMenuPanel.ShowShopping();
            break;
        }
            
        case FUNCTION.PLAY:
        {
            m_mainMenuPanel.ShowStageMenu();
            break;
        }
        }
	}//End:OnClick()

}//End:Class
