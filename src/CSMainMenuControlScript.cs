/*
 * Runs the main menu: it slides the play, dress-up and collect buttons in and out, shows the
 * selected angel's 3D model, and opens the collect, shopping and stage menus. Awake registers the
 * single instance and records each button's starting position, which every slide returns to. Start
 * either jumps to the stage menu when directOpenStageMenu is set or begins the first button
 * slide-in. m_Type flips after each finished slide, and isFading lets buttons ignore clicks while
 * any slide runs.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSMainMenuControlScript : MonoBehaviour
{
    public enum MAINMENU_TYPE
    {
        NONE,
        MAINBUTTON_FADEIN,
        MAINBUTTON_FADEOUT
    }

    public GameObject m_CollectButton;
    public GameObject m_DressUpButton;
    public GameObject m_PlayButton;

    /// <summary>
    /// Button positions captured in Awake; button slides start from or end at these, with a
    /// 300-unit sideways offset.
    /// </summary>
    private Vector3 m_collectButtonOrgPos;
    private Vector3 m_dressUpButtonOrgPos;
    private Vector3 m_playButtonOrgPos;

    /// <summary>
    /// Set while the three buttons slide and cleared in MainButtonFadeFinish; m_IsFading covers the
    /// whole panel's move in FadeIn and FadeOut.
    /// </summary>
    private bool m_IsMainButtonFading;
    private bool m_IsFading;
    private float m_BlendingTime = 0.75f;
    /// <summary>
    /// Direction of the last finished button slide. Starting at FADEOUT makes the first
    /// MainButtonFadeInOut slide the buttons in.
    /// </summary>
    private MAINMENU_TYPE m_Type = MAINMENU_TYPE.MAINBUTTON_FADEOUT;

    private GameObject m_AngelView = null;
    private CSAngelScript m_AngelScript = null;

    private static CSMainMenuControlScript s_instance;

    /// <summary>
    /// Static, so the announcement page opens at most once per run even if the menu is created
    /// again.
    /// </summary>
    private static bool m_didShowBullentin = false;

    public static CSMainMenuControlScript instance
    {
        get
        {
            return s_instance;
        }
    }

    /// <summary>
    /// One-shot request to skip the intro. Start clears it, and while it is set FadeIn and
    /// MainButtonFadeInOut return at once.
    /// </summary>
    public static bool directOpenStageMenu { get; set; }

    public bool isFading
    {
        get
        {
            return m_IsMainButtonFading || m_IsFading;
        }
    }

    /// <summary>
    /// The three button references and objects tagged AngelViewCamera and Angel must exist here. A
    /// missing Angel object gives null, and the GetComponent call on it throws.
    /// </summary>
    void Awake()
    {
        s_instance = this;
        m_collectButtonOrgPos = m_CollectButton.transform.localPosition;
        m_dressUpButtonOrgPos = m_DressUpButton.transform.localPosition;
        m_playButtonOrgPos = m_PlayButton.transform.localPosition;

        m_AngelView = GameObject.FindGameObjectWithTag("AngelViewCamera");
        m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
    }

    void OnDestroy()
    {
        s_instance = null;
    }

    void OnEnable()
    {
        // Subscribed only while enabled, so a disabled menu does not turn the angel on drags.
        FingerGestures.OnDragMove += OnFingerGesturesDragMove;
    }

    void OnDisable()
    {
        FingerGestures.OnDragMove -= OnFingerGesturesDragMove;
    }

    void Start()
    {

        // During the first two press-play tutorial steps only the play button stays usable.
        if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_PLAY_FIRST || CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_PLAY_SECOND)
        {
            UIButton uiBtn = m_CollectButton.GetComponent<UIButton>();
            uiBtn.isEnabled = false;

            uiBtn = m_DressUpButton.GetComponent<UIButton>();
            uiBtn.isEnabled = false;
        }
        else
        {
            UIButton uiBtn = m_CollectButton.GetComponent<UIButton>();
            uiBtn.isEnabled = true;

            uiBtn = m_DressUpButton.GetComponent<UIButton>();
            uiBtn.isEnabled = true;
        }

        CSAccessoryButtonPanelControlScript.instance.FadeInOption();

        if (directOpenStageMenu)
        {
            // The flag is cleared before the stage menu opens so that FadeIn and
            // MainButtonFadeInOut are no longer blocked afterwards.
            directOpenStageMenu = false;
            SetMainButtonPos();
            ShowStageMenu();
        }
        else
        {
            CSPanelControllerScript.ShowGameLogoBG();

            // Stays true until MainButtonFadeFinish, which keeps CSPlayButtonScript from opening
            // the stage menu in the middle of the slide.
            CSPanelControllerScript.IsMenuFading = true;
            MainButtonFadeInOut();
        }
        
        CSMissionScript.Instance.UpdateMission(false);
        CSFadeMaskButtonScript.Enable(true);
    }

    private void SetMainButtonPos()
    {
        // This is the same on-screen spot that FadeIn moves the panel to, so the direct path
        // matches a finished fade-in.
        gameObject.transform.localPosition = new Vector3(0f, 0f, 30f);

        m_PlayButton.transform.localPosition = m_playButtonOrgPos;
        m_DressUpButton.transform.localPosition = m_dressUpButtonOrgPos;
        m_CollectButton.transform.localPosition = m_collectButtonOrgPos;

        CSAccessoryButtonPanelControlScript.instance.FadeOutBack();
        CSAccessoryButtonPanelControlScript.instance.FadeOutCoin();
        CSAccessoryButtonPanelControlScript.instance.FadeOutDiamond();
        CSAccessoryButtonPanelControlScript.instance.FadeOutMission();
        CSAccessoryButtonPanelControlScript.instance.FadeInOption();
    }

    ///////////////////////////////////////////////////////////////
    //main menu FadeInOut
    ///////////////////////////////////////////////////////////////
    private void FadeIn()
    {
        if (directOpenStageMenu)
        {
            return;
        }

        CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.MAIN_MENU;

        CSPanelControllerScript.ShowGameLogoBG();


        CSAccessoryButtonPanelControlScript.instance.FadeOutBack();
        CSAccessoryButtonPanelControlScript.instance.FadeOutCoin();
        CSAccessoryButtonPanelControlScript.instance.FadeOutDiamond();
        CSAccessoryButtonPanelControlScript.instance.FadeOutMission();
        CSAccessoryButtonPanelControlScript.instance.FadeInOption();

        // Stops any running move of the panel first, so an unfinished FadeOut cannot keep pulling
        // it off screen.
        HOTween.Kill(gameObject.transform);

        // Slides back from wherever the panel is to (0, 0, 30). FadeOut sends it to (1500, 0, 30),
        // 1500 units to the right.
        CSCommonFunctionScript.LocalMoveTo(gameObject.transform, new Vector3(0, 0, 30), 0.75f, EaseType.EaseOutQuad, FadeInFinished);
        m_IsFading = true;
    }

    private void FadeInFinished()
    {
        // The login reward is shown once, and it takes the place of the angel model for this
        // fade-in.
        if (CSSaveDataScript.m_hasLoginReward)
        {
            CSSaveDataScript.m_hasLoginReward = false;
            CSPanelControllerScript.ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.LOGINREWARD_PANEL);
        }
        else
        {
            ShowAngel3DModel();
        }

        m_IsFading = false;
    }

    private void FadeOut()
    {
        CSPanelControllerScript.HideGameLogoBG();
        HideAngel3DModel();

        HOTween.Kill(gameObject.transform);
        CSCommonFunctionScript.LocalMoveTo(gameObject.transform, new Vector3(1500f, 0, 30), 0.75f, EaseType.EaseInQuad, FadeOutFinished);

        m_IsFading = true;
    }

    private void FadeOutFinished()
    {
        m_IsFading = false;
    }

    ///////////////////////////////////////////////////////////////
    //main button Fade
    ///////////////////////////////////////////////////////////////
    private void MainButtonFadeInOut()
    {
        if (directOpenStageMenu)
        {
            return;
        }

        // A call made while the buttons are still sliding is dropped rather than queued, so m_Type
        // keeps matching where the buttons end up.
        if (m_IsMainButtonFading)
        {
            return;
        }

        if (m_Type == MAINMENU_TYPE.MAINBUTTON_FADEOUT)
        {
            MainButtonFadeIn();
        }
        else if (m_Type == MAINMENU_TYPE.MAINBUTTON_FADEIN)
        {
            MainButtonFadeOut();
        }

        m_IsMainButtonFading = true;
    }

    private void MainButtonFadeIn()
    {
        // Each button jumps 300 units from its origin, play and dress-up to the right and collect
        // to the left, then tweens back over m_BlendingTime.
        m_PlayButton.transform.localPosition = m_playButtonOrgPos + Vector3.right * 300f;
        CSCommonFunctionScript.LocalMoveTo(m_PlayButton.transform, m_playButtonOrgPos, m_BlendingTime, EaseType.EaseInOutCirc, null, 0.5f);

        m_DressUpButton.transform.localPosition = m_dressUpButtonOrgPos + Vector3.right * 300f;
        CSCommonFunctionScript.LocalMoveTo(m_DressUpButton.transform, m_dressUpButtonOrgPos, m_BlendingTime, EaseType.EaseInOutCirc, null, 0.5f);

        m_CollectButton.transform.localPosition = m_collectButtonOrgPos + Vector3.left * 300f;
        // Only the collect tween carries MainButtonFadeFinish. The three tweens share duration and
        // arguments, so its end marks the end of the group.
        CSCommonFunctionScript.LocalMoveTo(m_CollectButton.transform, m_collectButtonOrgPos, m_BlendingTime, EaseType.EaseInOutCirc, MainButtonFadeFinish, 0.5f);

        CSAccessoryButtonPanelControlScript.instance.FadeOutBack();
        CSAccessoryButtonPanelControlScript.instance.FadeOutCoin();
        CSAccessoryButtonPanelControlScript.instance.FadeOutDiamond();
        CSAccessoryButtonPanelControlScript.instance.FadeOutMission();
        CSAccessoryButtonPanelControlScript.instance.FadeInOption();
    }

    private void MainButtonFadeOut()
    {
        Vector3 targetPos;

        targetPos = m_playButtonOrgPos + Vector3.right * 300f;
        // No start position is forced here: buttons leave from wherever they are, and the
        // accessory buttons are left as they were.
        CSCommonFunctionScript.LocalMoveTo(m_PlayButton.transform, targetPos, m_BlendingTime, EaseType.EaseInOutCirc);

        targetPos = m_dressUpButtonOrgPos + Vector3.right * 300f;
        CSCommonFunctionScript.LocalMoveTo(m_DressUpButton.transform, targetPos, m_BlendingTime, EaseType.EaseInOutCirc);

        targetPos = m_collectButtonOrgPos + Vector3.left * 300f;
        CSCommonFunctionScript.LocalMoveTo(m_CollectButton.transform, targetPos, m_BlendingTime, EaseType.EaseInOutCirc, MainButtonFadeFinish);
    }

    private void MainButtonFadeFinish()
    {
        // From FADEOUT, a slide-in has just ended, so the state becomes FADEIN and the login
        // reward or the angel appears. From FADEIN, a slide-out has ended, so it becomes FADEOUT
        // and the angel is hidden.
        if (m_Type == MAINMENU_TYPE.MAINBUTTON_FADEOUT)
        {
            m_Type = MAINMENU_TYPE.MAINBUTTON_FADEIN;
            CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.MAIN_MENU;

			if (CSSaveDataScript.m_hasLoginReward)
            {
                //show LoginReward
                CSSaveDataScript.m_hasLoginReward = false;
                CSPanelControllerScript.ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.LOGINREWARD_PANEL);
            }
            else
            {
                ShowAngel3DModel();
            }

            // The announcement page opens only for the CHINESE_CHT language in the DEFAULT region,
            // once per run, and only with a non-empty URL.
            if (CSLocalizedStringScript.Language == CSLocalizedStringScript.LANGUAGE.CHINESE_CHT
                && CSRegionDatabaseManagerScript.regionVersion == CSGlobalDefineScript.REGION_VERSION.DEFAULT
                && !m_didShowBullentin 
                && CSSaveDataScript.m_AnnounceUrl != null && CSSaveDataScript.m_AnnounceUrl.Length > 0)
            {
                m_didShowBullentin = true;
                EtceteraAndroid.showWebView(CSSaveDataScript.m_AnnounceUrl);
            }

        }
        else if (m_Type == MAINMENU_TYPE.MAINBUTTON_FADEIN)
        {
            m_Type = MAINMENU_TYPE.MAINBUTTON_FADEOUT;

            HideAngel3DModel();
        }

        // Cleared for either direction. This also releases the IsMenuFading block set in Start and
        // turns off the fade mask that Start enabled.
        m_IsMainButtonFading = false;

        CSPanelControllerScript.IsMenuFading = false;

        CSFadeMaskButtonScript.Enable(false);
    }

    public void ShowAngel3DModel()
    {
        // The model is switched to CSSelectScript's selected angel each time it appears.
        m_AngelScript.SwitchAngel(CSSelectScript.m_SelectAngel.m_AngelType, false);
        m_AngelScript.gameObject.SetActive(true);

        m_AngelScript.ReadyToFly();
        m_AngelScript.PlaySelectPose(false);

        Transform parent = m_AngelScript.transform.parent;

        Transform target = CSCommonFunctionScript.GetChildByEquals(m_AngelView.transform, "Dummy5");
        Vector3 offset = Vector3.up * -3f;

        // The parent starts 3 units below the angel view's Dummy5 child and rises to it over 0.5
        // seconds. The target's world position is written as the parent's local position.
        parent.localPosition = target.position + offset;
        parent.localRotation = target.rotation;

        HOTween.Kill(parent);
        HOTween.To(parent, 0.5f, new TweenParms().AutoKill(true)
                                            .Prop("localPosition", target.position, false)	
                                            .Ease(EaseType.EaseOutSine));

        // With the view camera on, the MainLight is moved under it at zero offset, so it follows
        // the view camera.
        m_AngelView.camera.enabled = true;

        GameObject lightObj = GameObject.FindGameObjectWithTag("MainLight");
        lightObj.transform.parent = m_AngelView.transform;
        lightObj.transform.localPosition = Vector3.zero;
        lightObj.transform.localRotation = Quaternion.identity;
    }

    public void HideAngel3DModel()
    {
        Transform parent = m_AngelScript.transform.parent;

        Transform target = CSCommonFunctionScript.GetChildByEquals(m_AngelView.transform, "Dummy5");
        Vector3 offset = Vector3.up * -3f;

        // Reverse of ShowAngel3DModel: the parent starts at Dummy5 and sinks 3 units over 0.5
        // seconds.
        parent.localPosition = target.position;
        parent.localRotation = target.rotation;

        HOTween.Kill(parent);
        HOTween.To(parent, 0.5f, new TweenParms().AutoKill(true)
                                            .Prop("localPosition", target.position + offset, false)	
                                            .Ease(EaseType.EaseInSine)
                                            .OnComplete(() =>
                                                        {
                                                            // Only after the sink finishes is the parent
                                                            // returned to its local origin, the view camera
                                                            // turned off and the MainLight put back under
                                                            // Camera.main.
                                                            m_AngelScript.ReadyToFly();
                                                            parent.localPosition = Vector3.zero;
                                                            parent.localRotation = Quaternion.identity;

                                                            m_AngelView.camera.enabled = false;

                                                            GameObject lightObj = GameObject.FindGameObjectWithTag("MainLight");
                                                            lightObj.transform.parent = Camera.main.transform;
                                                            lightObj.transform.localPosition = Vector3.zero;
                                                            lightObj.transform.localRotation = Quaternion.identity;
                                                        })
                                           );
    }

    void OnFingerGesturesDragMove(Vector2 fingerPos, Vector2 delta)
    {
        if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.MAIN_MENU)
        {
            // A horizontal drag turns the angel's parent about the up axis by delta.x divided by
            // -3 degrees, so a delta.x of 30 gives -10 degrees.
            m_AngelScript.transform.parent.Rotate(Vector3.up, delta.x / -3f);
        }
    }

    public void ShowCollect()
    {
        CSPanelControllerScript.ShowCollect();
        
        // preMenu tells the collect menu which object to return to. FadeIn is sent by name, so the
        // receiving object needs a method of that name.
        CSCollectControlScript.instance.preMenu = this.gameObject;
        CSCollectControlScript.instance.SendMessage("FadeIn");
    }

    public void ShowShopping()
    {
        GameObject shopping = CSPanelControllerScript.ShowShopping();
        // The object returned by ShowShopping must carry CSCharacterSelectMenuControlScript, or
        // the next line fails.
        CSCharacterSelectMenuControlScript characterSelectMenu = shopping.GetComponent<CSCharacterSelectMenuControlScript>();
        characterSelectMenu.preMenu = this.gameObject;
        shopping.SendMessage("FadeIn");
    }
    
    public void ShowStageMenu()
    {
        
        GameObject theme = CSPanelControllerScript.ShowTheme();
        CSStageMenuControlScript2 themeMenu = theme.GetComponent<CSStageMenuControlScript2>();
        // PreMenu links the stage menu back to this panel, as with the collect and shopping menus.
        themeMenu.PreMenu = this.gameObject;

        theme.SendMessage("FadeIn");


        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);

        // Opening the stage menu moves the tutorial on: PRESS_PLAY_FIRST goes to SELECT_TUTORIAL_THEME,
        // and PRESS_PLAY_SECOND goes to PRESS_MISSION_BUTTON.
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
        
    }

}//End:Class
