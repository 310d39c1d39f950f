/*
 * Shows the preview for a locked theme, with a blurred gray photo. It shows the buy button and
 * price only if the prerequisite level named by the theme's first level has been finished in its
 * prerequisite theme.
 */
using UnityEngine;

public class CSThemeLockScript : MonoBehaviour
{
    public UISprite m_ScenePhoto;
    public UILabel m_ScenePrice;
    public GameObject m_BuyButton;
    public CSGlobalDefineScript.SCENE_TYPE m_SceneType;

    public void Enable(CSGlobalDefineScript.SCENE_TYPE type)
    {
        this.gameObject.SetActive(true);
        m_SceneType = type;
        CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(type);
        if (sceneData == null)
        {
            return;
        }
        // The prerequisite comes from the first level's data: m_PreSceneType picks the saved
        // theme, and the 1-based m_PreSceneLevel picks its finish flag.
        CSSaveDataScript.CSThemeSceneSaveData preSceneSaveData = CSSaveDataScript.m_ThemeSceneSaveData[(int)sceneData.m_LevelDataArray[0].m_PreSceneType];
        if (preSceneSaveData.m_IsFinishFirst[sceneData.m_LevelDataArray[0].m_PreSceneLevel - 1])
        {
            m_BuyButton.SetActive(true);
            m_ScenePrice.text = sceneData.m_LevelDataArray[0].m_Price.ToString();
        }
        else
        {
            m_BuyButton.SetActive(false);
        }

        CSLevelSceneSwitchScript photo = m_ScenePhoto.GetComponent<CSLevelSceneSwitchScript>();
        // The "Blur" suffix selects the blurred variant of the theme's icon sprite.
        photo.SwitchPhoto(sceneData.m_SceneIconName + "Blur", Color.gray);
    }
    public void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
