/*
 * Fills a theme's level-select panel from the database's scene data and the saved progress for
 * that theme. For each level slot it links the level and buy buttons to the scene type, then picks
 * one of two states. Unlocked levels get a full-color photo, their best rank and the referee
 * portrait and button. Locked levels get a gray photo, the lock icon and the maximum rank, plus a
 * priced buy button only when the prerequisite level is finished. The UI arrays are parallel and
 * indexed by level.
 */
using UnityEngine;

public class CSLevelControlScript : MonoBehaviour
{
    //主題選單上的
    public UILabel[] m_RankText;
    public UILabel[] m_Rank;
    public GameObject[] m_BuyButton;
    public UILabel[] m_Price;
    public GameObject[] m_LockIcon;
    public UISprite[] m_ScenePhoto;
    public UISprite[] m_RefereePhoto;
    public GameObject[] m_RankGroup;
    public CSRefereeButtonScript[] m_RefereeButton;

    public void Enable(CSGlobalDefineScript.SCENE_TYPE type)
    {
        this.gameObject.SetActive(true);

        CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(type);
        // The panel is already active here, so on a missing scene the slots keep whatever state an
        // earlier call left.
        if (sceneData == null)
        {
            return;
        }

        CSSaveDataScript.CSThemeSceneSaveData currentLevelSaveData = CSSaveDataScript.m_ThemeSceneSaveData[(int)type];
        // The loop runs over the scene's level count, so every UI array needs at least that many
        // entries.
        for (int i = 0; i < sceneData.m_LevelDataArray.Length; i++)
        {
            // The level button component sits on the buy button's parent object.
            CSLevelButtonScript currentButton = m_BuyButton[i].transform.parent.GetComponent<CSLevelButtonScript>();
            currentButton.m_SceneType = type;
            m_BuyButton[i].GetComponent<CSThemeBuyButtonScript>().Initial(type, i, CSDataBaseScript.GetStageIndex(type, i));
            CSLevelSceneSwitchScript photo = m_ScenePhoto[i].GetComponent<CSLevelSceneSwitchScript>();
            if (currentLevelSaveData.m_LevelUnLock[i])
            {
                photo.SwitchPhoto(sceneData.m_SceneIconName, Color.white);
                m_BuyButton[i].SetActive(false);
                m_LockIcon[i].SetActive(false);

                // DontRequireReceiver means no error is raised if nothing on the rank group
                // handles SetRank.
                m_RankGroup[i].SendMessage("SetRank", currentLevelSaveData.m_BestRank[i], SendMessageOptions.DontRequireReceiver);
                m_RankText[i].gameObject.SetActive(false);
                m_Rank[i].gameObject.SetActive(false);

                //set referee
                CSDataBaseScript.CSRefereeData refereeDate = CSDataBaseScript.instance.GetRefereeData(sceneData.m_LevelDataArray[i].m_RefereeType);
                // The referee photo's parent is shown here and hidden for locked levels.
                m_RefereePhoto[i].transform.parent.gameObject.SetActive(true);
                m_RefereePhoto[i].spriteName = refereeDate.m_RefereePhotoName;
                m_RefereeButton[i].m_RefereeType = sceneData.m_LevelDataArray[i].m_RefereeType;
            }
            else
            {
                photo.SwitchPhoto(sceneData.m_SceneIconName, Color.gray);
                m_LockIcon[i].SetActive(true);

                m_RankGroup[i].SendMessage("SetRank", CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX, SendMessageOptions.DontRequireReceiver);
                m_RankText[i].gameObject.SetActive(false);
                m_Rank[i].gameObject.SetActive(false);

                // m_PreSceneLevel is 1-based and is looked up in this theme's own finish flags, so
                // a value of 2 checks m_IsFinishFirst[1].
                if (currentLevelSaveData.m_IsFinishFirst[sceneData.m_LevelDataArray[i].m_PreSceneLevel - 1])
                {
                    m_BuyButton[i].SetActive(true);
                    m_Price[i].text = sceneData.m_LevelDataArray[i].m_Price.ToString();
                }
                else
                {
                    m_BuyButton[i].SetActive(false);
                }

                m_RefereePhoto[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }
    public void Disable()
    {
        this.gameObject.SetActive(false);
    }
}
