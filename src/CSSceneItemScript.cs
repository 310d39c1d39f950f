/*
 * Holds the widgets of one scene entry in the marker-based list. Setting SceneType copies the type
 * onto every level button on the entry and resets the best-time label. SetLevel then enables the
 * first level buttons and greys out and disables the rest.
 */
using UnityEngine;

public class CSSceneItemScript : MonoBehaviour 
{
    public UILabel m_SceneName ;
    public UISprite m_ScenePhoto;
    /// <summary>
    /// SetLevel uses the array order as the level order: index 0 is level 1.
    /// </summary>
    public CSLevelButtonScript[] m_SceneSelectButton ;
    public CSGlobalDefineScript.SCENE_TYPE m_SceneType;
    public Color m_DisableColor;
    public UILabel m_SceneDesc;
    public UILabel m_SceneBestTime ;
    public GameObject m_SelectText;

    public CSGlobalDefineScript.SCENE_TYPE SceneType
    {
        get
        {
            return m_SceneType;
        }
        set
        {
            m_SceneType = value;

            for (int i = 0; i < m_SceneSelectButton.Length; ++i)
            {
                // Each button keeps its own copy of the type, so setting m_SceneType directly,
                // without this setter, leaves the buttons holding the old value.
                m_SceneSelectButton[i].m_SceneType = m_SceneType;
            }

            // The label always shows a formatted zero time here; no saved best time is read.
            m_SceneBestTime.text = "Best Time\n" + CSCommonFunctionScript.TimeFtoS( 0f ) ;
        }
    }

    public void SetLevel( int level )
    {
        for (int i = 0; i < m_SceneSelectButton.Length; ++i)
        {
            // Each level button must have children found under the names "Background" and
            // "ButtonBackground", or the GetComponent call on the missing child throws.
            Transform background = CSCommonFunctionScript.GetChildByEquals(m_SceneSelectButton[i].transform, "Background");
            UISprite backgroundSprite = background.GetComponent<UISprite>();
            background = CSCommonFunctionScript.GetChildByEquals(m_SceneSelectButton[i].transform, "ButtonBackground");
            UISprite buttonBackgroundSprite = background.GetComponent<UISprite>();

            // Example with 4 buttons and level 2: indices 0 and 1 get white sprites and working
            // button components, while 2 and 3 get m_DisableColor and have all four components
            // switched off.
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
