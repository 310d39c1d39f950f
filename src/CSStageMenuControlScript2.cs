/*
 * Drives the stage menu: theme buttons plus either the theme lock panel or the level list. Start
 * shows the theme from the shared selection and fades in the back, coin, diamond and mission
 * accessories on the object tagged AccessoryButton; OnDestroy fades them out. ChangeLevel,
 * callable by name through SendMessage, picks lock or levels from the bought flag and highlights
 * the chosen theme button. FadeIn and FadeOut slide the menu in or out, ask m_PreMenu to do the
 * opposite, and keep IsMenuFading true until their finish callbacks clear it and set MenuType.
 * FadeOut ends by destroying the menu.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSStageMenuControlScript2 : MonoBehaviour {

    public CSThemeLockScript m_ThemeLockRoot;
    public CSLevelControlScript m_LevelRoot;

    public GameObject m_SeaThemeButton;
    public GameObject m_TitanicThemeButton;
    public GameObject m_SkyParkThemeButton;
    public GameObject m_GalaxyThemeButton;

    /// <summary>
    /// Menu that receives the opposite fade message, set through PreMenu; when null, no message is
    /// sent.
    /// </summary>
    protected GameObject m_PreMenu;
    protected CSAccessoryButtonPanelControlScript m_AccessoryButtonPanelControlScript;

    void Start() {
        ChangeLevel(CSSelectScript.m_SelectScene.m_SceneType);
        
        // When no object carries the tag, the panel field stays null, so no accessories fade in
        // and OnDestroy returns early.
        GameObject accessoryButton = GameObject.FindGameObjectWithTag("AccessoryButton");
        if (accessoryButton != null) {
            m_AccessoryButtonPanelControlScript = accessoryButton.GetComponent<CSAccessoryButtonPanelControlScript>();
            m_AccessoryButtonPanelControlScript.FadeInBack();
            m_AccessoryButtonPanelControlScript.FadeInCoin();
            m_AccessoryButtonPanelControlScript.FadeInDiamond();
            m_AccessoryButtonPanelControlScript.FadeInMission();
        }
    }
    /// <summary>
    /// Does nothing when Start found no accessory panel.
    /// </summary>
    void OnDestroy() {
        if (m_AccessoryButtonPanelControlScript == null) return;
        m_AccessoryButtonPanelControlScript.FadeOutBack();
        m_AccessoryButtonPanelControlScript.FadeOutCoin();
        m_AccessoryButtonPanelControlScript.FadeOutDiamond();
        m_AccessoryButtonPanelControlScript.FadeOutMission();
    }

    //按鈕移動
    void ButtonBlending(GameObject button, Vector3 position, Color color) {
        // Only the first child named Background is tinted; a button without one is moved but not
        // recoloured.
        CSCommonFunctionScript.LocalMoveTo(button.transform, position, 0.75f, EaseType.EaseOutQuad, null);

        foreach (Transform child in button.transform) {
            if (child.name.Equals("Background")) {
                UISprite backgroundFrame = child.GetComponent<UISprite>();
                CSCommonFunctionScript.ColorTo(backgroundFrame, color, 0.75f, EaseType.EaseOutQuad, null);
                break;
            }
        }
    }

    //切換主題或關卡
    void ChangeLevel(CSGlobalDefineScript.SCENE_TYPE type) {

        //判斷是否已經解鎖
        if (CSSaveDataScript.m_ThemeSceneSaveData[(int)type].m_IsBuy) {
            m_ThemeLockRoot.Disable();
            m_LevelRoot.Enable(type);
        }
        else {
            m_ThemeLockRoot.Enable(type);
            m_LevelRoot.Disable();
        }

        //主題按鍵主題切換
        if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA) {
            ButtonBlending(m_SeaThemeButton, new Vector3(m_SeaThemeButton.transform.localPosition.x, 260, m_SeaThemeButton.transform.localPosition.z), Color.red);
            ButtonBlending(m_TitanicThemeButton, new Vector3(m_TitanicThemeButton.transform.localPosition.x, 250, m_TitanicThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_SkyParkThemeButton, new Vector3(m_SkyParkThemeButton.transform.localPosition.x, 250, m_SkyParkThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_GalaxyThemeButton, new Vector3(m_GalaxyThemeButton.transform.localPosition.x, 250, m_GalaxyThemeButton.transform.localPosition.z), Color.white);
        }
        else if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC) {
            ButtonBlending(m_SeaThemeButton, new Vector3(m_SeaThemeButton.transform.localPosition.x, 250, m_SeaThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_TitanicThemeButton, new Vector3(m_TitanicThemeButton.transform.localPosition.x, 260, m_TitanicThemeButton.transform.localPosition.z), Color.red);
            ButtonBlending(m_SkyParkThemeButton, new Vector3(m_SkyParkThemeButton.transform.localPosition.x, 250, m_SkyParkThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_GalaxyThemeButton, new Vector3(m_GalaxyThemeButton.transform.localPosition.x, 250, m_GalaxyThemeButton.transform.localPosition.z), Color.white);
        }
        else if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK) {
            ButtonBlending(m_SeaThemeButton, new Vector3(m_SeaThemeButton.transform.localPosition.x, 250, m_SeaThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_TitanicThemeButton, new Vector3(m_TitanicThemeButton.transform.localPosition.x, 250, m_TitanicThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_SkyParkThemeButton, new Vector3(m_SkyParkThemeButton.transform.localPosition.x, 260, m_SkyParkThemeButton.transform.localPosition.z), Color.red);
            ButtonBlending(m_GalaxyThemeButton, new Vector3(m_GalaxyThemeButton.transform.localPosition.x, 250, m_GalaxyThemeButton.transform.localPosition.z), Color.white);
        }
        else if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE) {
            ButtonBlending(m_SeaThemeButton, new Vector3(m_SeaThemeButton.transform.localPosition.x, 250, m_SeaThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_TitanicThemeButton, new Vector3(m_TitanicThemeButton.transform.localPosition.x, 250, m_TitanicThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_SkyParkThemeButton, new Vector3(m_SkyParkThemeButton.transform.localPosition.x, 250, m_SkyParkThemeButton.transform.localPosition.z), Color.white);
            ButtonBlending(m_GalaxyThemeButton, new Vector3(m_GalaxyThemeButton.transform.localPosition.x, 260, m_GalaxyThemeButton.transform.localPosition.z), Color.red);
        }

    }

    //進此*選單
    protected void FadeIn() {

        // Slides to (0, 0, 30) over 0.75 s; FadeInFinish then clears the fading flag.
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0, 0, 30), 0.75f, EaseType.EaseOutQuad, FadeInFinish);

        if (m_PreMenu != null) {
            m_PreMenu.SendMessage("FadeOut");
        }

        // While this flag is true, CSLevelButtonScript refuses level clicks.
        CSPanelControllerScript.IsMenuFading = true;
    }

    //退出此*選單
    protected void FadeOut() {

        // Slides out to x = -1500 over 0.75 s, and FadeOutFinish then destroys the menu.
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(-1500, 0, 30), 0.75f, EaseType.EaseInQuad, FadeOutFinish);

        if (m_PreMenu != null) {
            m_PreMenu.SendMessage("FadeIn");
        }

        CSPanelControllerScript.IsMenuFading = true;
    }

    //FadeOut動畫結束
    protected void FadeOutFinish() {

        CSPanelControllerScript.IsMenuFading = false;
        // Leaving this menu returns the controller to the main menu state before the object is
        // destroyed.
        CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.MAIN_MENU;

        //DESTROY
        Destroy(gameObject);
    }

    //FadeIn動畫結束
    protected void FadeInFinish() {

        CSPanelControllerScript.IsMenuFading = false;
        // THEME_MENU is the state recorded once this menu has fully arrived.
        CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.THEME_MENU;
    }

    private void FadeOutFromSelect() {
        // Moves the menu vertically to y = -1500 over 1 s; unlike FadeOut, it leaves IsMenuFading,
        // m_PreMenu and the object itself untouched.
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0, -1500, 30), 1.0f, EaseType.EaseInQuad, null);
    }

    private void FadeInFromSelect() {
        // Brings the menu back to (0, 0, 30) over 1 s, also without setting IsMenuFading.
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0, 0, 30), 1.0f, EaseType.EaseInQuad, null);
    }

    public GameObject PreMenu { get { return m_PreMenu; } set { m_PreMenu = value; } }
}
