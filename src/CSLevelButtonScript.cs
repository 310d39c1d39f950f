/*
 * Holds one level button on the stage menu: each frame it enables the button only at the two
 * tutorial level-selection steps or once the tutorial has ended. A click first writes the button's
 * scene and level into the shared CSSelectScript selection. In the tutorial scene, only the level
 * that matches the current tutorial step opens the character select menu through SelectLevel and
 * moves the tutorial on. Elsewhere the click is refused while a fade is running, the theme is not
 * bought or the level is locked; otherwise the level's referee is stored and the level panel is
 * shown. m_Level counts from 1, and every array access uses m_Level - 1.
 */
using UnityEngine;

/// <summary>
/// Level button on the stage menu; clicking it opens the level panel for its scene and level
/// (character selection directly in the tutorial).
/// </summary>
public class CSLevelButtonScript : MonoBehaviour {

    public CSGlobalDefineScript.SCENE_TYPE m_SceneType;
    public int m_Level = 0;
    public GameObject m_CharacterSelectMenu;

	/// <summary>
	/// The component is looked up again every frame, and at every other tutorial step the button
	/// stays disabled.
	/// </summary>
	void Update () {

        if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_TUTORIAL_SCENELV1 ||
            CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_TUTORIALSCENELV2 ||
            CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END) {
            UIButton l_Button = GetComponent<UIButton>();
            l_Button.isEnabled = true;
        }
        else {
            UIButton l_Button = GetComponent<UIButton>();
            l_Button.isEnabled = false;
        }
	}

    /// <summary>
    /// Instantiates the character select prefab beside the object tagged StageMenu, which must
    /// exist, and records that menu as preMenu so the character menu has something to return to. It
    /// then sends FadeIn and hides the sub panel.
    /// </summary>
    protected void SelectLevel() {

        //切換選人菜單
        CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(m_SceneType);
        // Level 1 reads element 0, so m_Level must be at least 1.
        CSSelectScript.SelectReferee = sceneData.m_LevelDataArray[m_Level - 1].m_RefereeType;

        GameObject characterMenu = (GameObject)Instantiate(m_CharacterSelectMenu, Vector3.zero, Quaternion.identity);
        GameObject stageMenu = GameObject.FindGameObjectWithTag("StageMenu");
        // Sharing the stage menu's parent makes the position and scale set below relative to the
        // same UI root.
        characterMenu.transform.parent = stageMenu.transform.parent;
        characterMenu.transform.localPosition = new Vector3(0, 1500, 30);
        characterMenu.transform.localScale = Vector3.one;
        CSCharacterSelectMenuControlScript characterMenuScript = characterMenu.GetComponent<CSCharacterSelectMenuControlScript>();
        characterMenuScript.preMenu = stageMenu;
        characterMenu.SendMessage("FadeIn");
        CSPanelControllerScript.HideSubPanel();

        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
    }

    //按下關卡按鍵，切換到選角菜單
    protected void OnClick() {

        // The button's own scene and level become the shared selection.
        CSSelectScript.m_SelectScene.m_SceneType = m_SceneType;
        CSSelectScript.m_SelectScene.m_SceneLevel = m_Level;

        // Tutorial clicks on any other level, or at any other step, change nothing beyond the
        // selection written above.
        if (m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TUTORIAL) {
            if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_TUTORIAL_SCENELV1 && m_Level == 1) {
                SelectLevel();
                CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_BIKINISTORE;
                CSTutorialStepScript.ChangeStep(true);
            }
            else if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_TUTORIALSCENELV2 && m_Level == 2) {
                SelectLevel();
                CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_BIKINISTORE2;
                CSTutorialStepScript.ChangeStep(true);
            }
        }
        else {
            //如果有進入選人畫面中
            //如果黑幕已經恢復 
            //如果選人選單沒有進入lerp
            //如果這個關卡有被解鎖
            if (CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE
                || CSPanelControllerScript.IsMenuFading || CSSaveDataScript.m_ThemeSceneSaveData[(int)m_SceneType].m_IsBuy == false
                || CSSaveDataScript.m_ThemeSceneSaveData[(int)m_SceneType].m_LevelUnLock[m_Level - 1] == false) {
                // A refused click plays sound 4 instead of the click sound, but the shared
                // selection written above stays changed.
                CSAudioManager.PlaySound(4);
                return;
            }
            
            CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(m_SceneType);

            CSSelectScript.SelectReferee = sceneData.m_LevelDataArray[m_Level - 1].m_RefereeType;

            // The level panel shows the stage and the friends' ranking; its dress-up button opens
            // the character select menu.
            CSStageControlScript stage = CSPanelControllerScript.ShowLevel().GetComponent<CSStageControlScript>();
            // ChangeLevel takes the 0-based level index.
            stage.ChangeLevel(m_SceneType, m_Level - 1);
            stage.FadeIn();
            CSPanelControllerScript.HideSubPanel();

            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
        }
    }
}
