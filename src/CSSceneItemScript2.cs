/*
 * The scene entry used by the colour-tinted scene list. It has the same type propagation and level
 * gating as the marker-based entry, but it carries a background sprite for the selection tint
 * instead of a description and marker. Setting SceneType pushes the type to every level button and
 * resets the best-time label. SetLevel(n) enables buttons with index below n and disables the
 * others.
 */
using UnityEngine;

public class CSSceneItemScript2 : MonoBehaviour
{
    public UILabel m_SceneName;
    public UISprite m_ScenePhoto;
    public CSLevelButtonScript[] m_SceneSelectButton;
    public CSGlobalDefineScript.SCENE_TYPE m_SceneType ;
    public Color m_DisableColor;
    public UILabel m_SceneBestTime;
    /// <summary>
    /// The list manager recolours this sprite to show whether the entry is the current selection.
    /// </summary>
    public UISprite m_Background;

    public CSGlobalDefineScript.SCENE_TYPE SceneType
    {
        get
        {
            return m_SceneType ;
        }
        set
        {
            m_SceneType = value;

            for (int i = 0; i < m_SceneSelectButton.Length; ++i)
            {
                // Each level button keeps its own copy of the type, so this setter must be used to
                // keep them in step.
                m_SceneSelectButton[i].m_SceneType = m_SceneType;
            }

            // Always shows a formatted zero time; no saved value is read.
            m_SceneBestTime.text = "Best Time\n" + CSCommonFunctionScript.TimeFtoS(0f);
        }
    }

    public void SetLevel(int level)
    {
        for (int i = 0; i < m_SceneSelectButton.Length; ++i)
        {
            // Both named children, "Background" and "ButtonBackground", must exist under every
            // level button.
            Transform background = CSCommonFunctionScript.GetChildByEquals(m_SceneSelectButton[i].transform, "Background");
            UISprite backgroundSprite = background.GetComponent<UISprite>();
            background = CSCommonFunctionScript.GetChildByEquals(m_SceneSelectButton[i].transform, "ButtonBackground");
            UISprite buttonBackgroundSprite = background.GetComponent<UISprite>();

            // Example with level 1: only index 0 is enabled and tinted white; every later button
            // gets m_DisableColor and all four components disabled.
            if (i < level)
            {
                backgroundSprite.color = Color.white;
                buttonBackgroundSprite.color = Color.white;

                UIButton button = m_SceneSelectButton[i].GetComponent<UIButton>();
                button.enabled = true;

                UIButtonScale buttonScale = m_SceneSelectButton[i].GetComponent<UIButtonScale>();
                buttonScale.enabled = true;

                UIButtonOffset buttonOffset = m_SceneSelectButton[i].GetComponent<UIButtonOffset>();
                buttonOffset.enabled = true;

                CSLevelButtonScript selectSceneButton = m_SceneSelectButton[i].GetComponent<CSLevelButtonScript>();
                selectSceneButton.enabled = true;
            }
            else
            {
                backgroundSprite.color = m_DisableColor;
                buttonBackgroundSprite.color = m_DisableColor;

                UIButton button = m_SceneSelectButton[i].GetComponent<UIButton>();
                button.enabled = false;

                UIButtonScale buttonScale = m_SceneSelectButton[i].GetComponent<UIButtonScale>();
                buttonScale.enabled = false;

                UIButtonOffset buttonOffset = m_SceneSelectButton[i].GetComponent<UIButtonOffset>();
                buttonOffset.enabled = false;

                CSLevelButtonScript selectSceneButton = m_SceneSelectButton[i].GetComponent<CSLevelButtonScript>();
                selectSceneButton.enabled = false;
            }
        }
    }
}
