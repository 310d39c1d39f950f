/*
 * Buy button for one level of a scene; Initial sets the scene and a level index that counts from
 * 0, unlike m_Level in CSLevelButtonScript. A click on an already unlocked level does nothing, and
 * a failed coin check changes nothing. When the check passes, the click marks the theme bought and
 * the level unlocked, then deducts and records the price. It then updates missions, saves, and
 * re-enables the level list for the scene.
 */
using UnityEngine;

public class CSThemeBuyButtonScript : MonoBehaviour {

    public GameObject m_ThemeGroup;

    private CSGlobalDefineScript.SCENE_TYPE m_SceneType;
    private int m_level = 0;
    private int m_stageIndex = 0;

    public void Initial(CSGlobalDefineScript.SCENE_TYPE scene, int level, int stageIndex) {
        m_SceneType = scene;
        m_level = level;
        m_stageIndex = stageIndex;
    }

    void OnClick() {

        //已經購買過，離開
        if (CSSaveDataScript.m_ThemeSceneSaveData[(int)m_SceneType].m_LevelUnLock[m_level] == true) {
            return;
        }

        //點數不夠，離開
        CSDataBaseScript.CSSceneData scenedata = CSDataBaseScript.instance.GetSceneData(m_SceneType);

        if (CSPanelControllerScript.CheckCoinEnoughToBuySomething(scenedata.m_LevelDataArray[m_level].m_Price, false) == true) {
            CSSaveDataScript.m_ThemeSceneSaveData[(int)m_SceneType].m_IsBuy = true;
            CSSaveDataScript.m_ThemeSceneSaveData[(int)m_SceneType].m_LevelUnLock[m_level] = true;

            CSSaveDataScript.m_TotalCoins -= scenedata.m_LevelDataArray[m_level].m_Price;
            CSMissionScript.Instance.CountSpendCoinsRecord(scenedata.m_LevelDataArray[m_level].m_Price);

            //檢查任務
            CSMissionScript.Instance.UpdateMission(false);

            CSSaveDataScript.SaveBuyScene(m_SceneType, m_level);

            // m_ThemeGroup must carry a CSLevelControlScript for the level list to be shown again.
            m_ThemeGroup.GetComponent<CSLevelControlScript>().Enable(m_SceneType);
            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
        }
    }
}
