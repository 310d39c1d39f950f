/*
 * Controls the settings panel. On Start it parks off-screen at x -1500 and matches the music and
 * sound switches and the control labels to the saved options. FadeIn slides it to the centre and
 * fades out whichever menu is behind; FadeOut slides it away, then destroys it and brings the main
 * menu back. The fade mask is enabled for each slide and disabled when the slide ends.
 */
using UnityEngine;

public class CSSettingPanelScript : MonoBehaviour
{
    public GameObject m_Music;
    public GameObject m_Sound;
    public UILabel m_GyroText;
    public UILabel m_HandText;

    void Start()
    {
        transform.localPosition = new Vector3(-1500, 0, 0);

        // Switch moves the toggle relative to where it is, so it is sent only for options that are
        // off; an option that is on keeps its placed layout.
        if (m_Music != null && !CSSaveDataScript.m_OptionSaveData.m_MusicOn)
        {
            m_Music.SendMessage("Switch", CSSaveDataScript.m_OptionSaveData.m_MusicOn);
        }

        if (m_Sound != null && !CSSaveDataScript.m_OptionSaveData.m_SoundOn)
        {
            m_Sound.SendMessage("Switch", CSSaveDataScript.m_OptionSaveData.m_SoundOn);
        }

        m_GyroText.gameObject.SetActive(CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);
        m_HandText.gameObject.SetActive(!CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);
    }

    private void FadeIn()
    {
        transform.localPosition = new Vector3(-1500, 0, 0);

        CSCommonFunctionScript.LocalMoveTo(transform, Vector3.zero, 0.75f, Holoville.HOTween.EaseType.EaseInOutQuad, FadeInFinish);
        CSFadeMaskButtonScript.Enable(true);

        CSAccessoryButtonPanelControlScript.instance.FadeOutOption();

        // NONE and MAIN_MENU fade the main menu; the other menus are found by tag, and any other
        // type or a missing object fades nothing.
        if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.NONE ||
            CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.MAIN_MENU)
        {
            CSMainMenuControlScript.instance.SendMessage("FadeOut");
        }
        else
        {
            GameObject go = null;
            if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.THEME_MENU)
            {
                go = GameObject.FindGameObjectWithTag("StageMenu");
            }
            else if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.LEVEL_MENU)
            {
                go = GameObject.FindGameObjectWithTag("LevelMenu");
            }
            else if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.SELECT_MENU)
            {
                go = GameObject.FindGameObjectWithTag("CharacterSelectMenu");
            }

            if (go != null)
            {
                go.SendMessage("FadeOut");
            }
        }
    }

    private void FadeInFinish()
    {
        CSFadeMaskButtonScript.Enable(false);
    }

    private void FadeOut()
    {
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(-1500, 0, 0), 0.5f, 
                                           Holoville.HOTween.EaseType.EaseInBack, FadeOutFinish);
        CSFadeMaskButtonScript.Enable(true);
    }

    private void FadeOutFinish()
    {
        // Destroy is deferred to the end of the frame, so the calls below still run.
        Object.Destroy(gameObject);

        CSFadeMaskButtonScript.Enable(false);
        CSPanelControllerScript.FadeInMainMenuBehind();
    }
}
