/*
 * Buy button for a single level when m_IsLevelButton is true, using m_Scene, or for a whole theme,
 * using m_Theme. The level branch leaves if the level is already unlocked. Coin-priced levels need
 * m_TotalCoins at least the price, which is then deducted and counted toward missions; other buy
 * types unlock without any charge in this method. The theme branch checks coins for the first
 * level's price, marks the theme bought and its first level unlocked, and deducts and records the
 * coins. Both branches save, update missions and send ChangeLevel to m_StageMenu so it redraws.
 */
using UnityEngine;

public class CSSceneBuyButtonScript : MonoBehaviour {

    //這兩個只會有一個有數值，一個會是null
    public CSLevelButtonScript m_Scene;
    public CSThemeLockScript m_Theme;
    public GameObject m_StageMenu;

    public bool m_IsLevelButton = true;

    void OnClick() {
        //關卡
        if (m_IsLevelButton) {
            //已經購買過，離開
            int levelIndex = m_Scene.m_Level - 1;
            if (CSSaveDataScript.m_ThemeSceneSaveData[(int)m_Scene.m_SceneType].m_LevelUnLock[levelIndex] == true) {
                return;
            }

            //點數不夠，離開
            CSDataBaseScript.CSSceneData scenedata = CSDataBaseScript.instance.GetSceneData(m_Scene.m_SceneType);
            if (scenedata.m_LevelDataArray[levelIndex].m_BuyType == CSGlobalDefineScript.ITEMBUY_TYPE.BUYBYCOIN_TYPE) {
                if (CSSaveDataScript.m_TotalCoins < scenedata.m_LevelDataArray[levelIndex].m_Price) {
                    return;
                }
                //扣除點數
                CSSaveDataScript.m_TotalCoins -= scenedata.m_LevelDataArray[levelIndex].m_Price;

                //生訊金幣任務
                CSMissionScript.Instance.CountSpendCoinsRecord(scenedata.m_LevelDataArray[levelIndex].m_Price);
            }
            CSSaveDataScript.m_ThemeSceneSaveData[(int)m_Scene.m_SceneType].m_LevelUnLock[levelIndex] = true;
        
            CSSaveDataScript.SaveBuyScene(m_Scene.m_SceneType, levelIndex);

            //檢查任務
            CSMissionScript.Instance.UpdateMission(false);
            CSAccessoryButtonPanelControlScript.RefreshMissionNotification();

            // DontRequireReceiver means no error is raised if nothing on m_StageMenu handles
            // ChangeLevel.
            m_StageMenu.SendMessage("ChangeLevel", m_Scene.m_SceneType, SendMessageOptions.DontRequireReceiver);

            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
        }
        //主題
        else {
            if (CSSaveDataScript.m_ThemeSceneSaveData[(int)m_Theme.m_SceneType].m_IsBuy) {
                return;
            }

            //點數不夠，離開
            CSDataBaseScript.CSSceneData scenedata = CSDataBaseScript.instance.GetSceneData(m_Theme.m_SceneType);
            // The first level's price serves as the price of the whole theme.
            if (CSPanelControllerScript.CheckCoinEnoughToBuySomething(scenedata.m_LevelDataArray[0].m_Price, false) == false) {
                return;
            }
            //扣除點數
            CSSaveDataScript.m_TotalCoins -= scenedata.m_LevelDataArray[0].m_Price;

            //生訊金幣任務
            CSMissionScript.Instance.CountSpendCoinsRecord(scenedata.m_LevelDataArray[0].m_Price);

            CSSaveDataScript.m_ThemeSceneSaveData[(int)m_Theme.m_SceneType].m_IsBuy = true;
            CSSaveDataScript.m_ThemeSceneSaveData[(int)m_Theme.m_SceneType].m_LevelUnLock[0] = true;

            // Sends the unlock of the first level and the coins, and saves both.
            CSSaveDataScript.SaveBuyScene(m_Theme.m_SceneType, 0);

            //檢查任務
            CSMissionScript.Instance.UpdateMission(false);

            m_StageMenu.SendMessage("ChangeLevel", m_Theme.m_SceneType, SendMessageOptions.DontRequireReceiver);

            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
        }       
    }
}
