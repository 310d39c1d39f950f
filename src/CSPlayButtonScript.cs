/*
 * Opens the stage menu from a play button. Each accepted click instantiates m_StageMenu beside the
 * menu root, links it back to m_MenuRoot, fades it in and moves the tutorial on, as
 * CSMainMenuControlScript.ShowStageMenu does. The latest instance is destroyed along with this
 * button.
 */
using UnityEngine;

public class CSPlayButtonScript : MonoBehaviour
{
	public GameObject	m_StageMenu;
	public GameObject	m_MenuRoot;
	protected GameObject m_StageMenuInstance;
	
	public CSPlayButtonScript()
	{

	}//End:Constructor
	
	void OnDestroy()
	{
		Destroy(m_StageMenuInstance);
	}
	
    void OnClick()
    {
        // Clicks are ignored during a screen fade, while the main buttons are sliding, or while
        // the stage menu is being opened directly.
        if (CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE)
        {
            return;
        }
			
		if(CSPanelControllerScript.IsMenuFading)
		{
			return;
		}

        if (CSMainMenuControlScript.directOpenStageMenu)
        {
            return;
        }
        OpenStageMenu();
    }
    public void OpenStageMenu()
    {
        if (m_StageMenu == null)
        {
            return;
        }

        CSPanelControllerScript.HideSubPanel();

        // m_StageMenuInstance keeps only the most recent instance. The instance starts at x -1500,
        // the opposite side from where the main menu's FadeOut sends that panel, before FadeIn is
        // sent.
        m_StageMenuInstance = Instantiate(m_StageMenu, Vector3.zero, Quaternion.identity) as GameObject;

        m_StageMenuInstance.transform.parent = m_MenuRoot.transform.parent;
        m_StageMenuInstance.transform.localPosition = new Vector3(-1500f, 0, 30);
        m_StageMenuInstance.transform.localScale = Vector3.one;

        CSStageMenuControlScript2 ThemeMenu = m_StageMenuInstance.GetComponent<CSStageMenuControlScript2>();
        ThemeMenu.PreMenu = m_MenuRoot;

        m_StageMenuInstance.SendMessage("FadeIn");
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);

        if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_PLAY_FIRST)
        {
            CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_TUTORIAL_THEME;
            CSTutorialStepScript.ChangeStep(true);
        }
        else if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_PLAY_SECOND)
        {
            CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_MISSION_BUTTON;
            CSTutorialStepScript.ChangeStep(true);
        }
    }//End:OpenStageMenu()

}//End:Class
