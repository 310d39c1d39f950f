/*
 * Runs the in-game HUD for one run. Start resets the static gameplay values in CSSaveDataScript.
 * The class then times the run, adds up gold, combo and score, and plays the screen effects: water
 * drops, ink spray routing, the pass banner, countdown digits, turn hints and the pause panel.
 * Other scripts call it through public static wrappers, and most of these forward to the instance
 * stored in m_This and do nothing while it is unset. StartSliding must run before the timer and
 * the repeating water drops start. After that, Update advances the time and brings the drops back
 * ten seconds after the previous batch finished.
 */
using System;

using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// HUD 主控制器（噴墨、下水、滑動、金幣積分、Pass 特效、倒數）。
/// </summary>
public class CSHUDScript : UnityEngine.MonoBehaviour
{
    // 靜態全域實例
    public static CSHUDScript m_This;

    /// <summary>
    /// DoDropWater fades each drop over 0.8 of this value, so the default 6 gives a 4.8 s fade;
    /// nothing else in this class reads it.
    /// </summary>
    public float m_SprayInkTime = 6.0f;
    public UnityEngine.GameObject m_PausePanel;
    public UnityEngine.GameObject m_PauseButton;
    public UnityEngine.GameObject m_ReplayButton;

    /// <summary>
    /// The switch in DoDropWater places indices 0 to 5; any further entries keep their old position
    /// but still get a new scale, rotation and fade.
    /// </summary>
    public UnityEngine.GameObject[] m_DropWaterArray;
    public UILabel m_BestTime;
    public UILabel m_Time;
    public UILabel m_ScoreText;
    public UnityEngine.GameObject m_InverseTurn;
    public UnityEngine.GameObject m_SlowDown;
    public UnityEngine.GameObject m_TurnLeftButton;
    public UnityEngine.GameObject m_TurnRightButton;
    public UISprite m_TurnLeftHint;
    public UISprite m_TurnRightHint;
    public UISprite m_RollPhoneHint;
    public CSHUDComboScript m_ComboScript;
    public UISprite m_Pass;
    /// <summary>
    /// Each entry receives the "SprayInk" message in turn, in round-robin order.
    /// </summary>
    public UnityEngine.GameObject[] m_SprayInkGroup;
    /// <summary>
    /// Number of combo hits per score tier. With the defaults 5/100/100, a combo of 12 is tier 2
    /// and is worth 2*100+100 = 300 points before the speed adjustment.
    /// </summary>
    public int m_ComboLevelCount = 5;
    public int m_ComboBaseScore = 100;
    public int m_ComboPlusScore = 100;
    /// <summary>
    /// Indexed directly by the number given to PlayCountDownNumber.
    /// </summary>
    public CSHUDCountDownScript[] m_CountDownScriptArray;

    /// <summary>
    /// DoSliding sets this and nothing here clears it; it gates both the timer and the water-drop
    /// cycle in Update.
    /// </summary>
    protected bool m_IsSliding;
    protected float m_DropWaterTime;
    /// <summary>
    /// False means the 10 s wait, counted from m_DropWaterTime, is running. DoSliding clears it to
    /// start the first wait.
    /// </summary>
    protected bool m_IsDropWater = true;
    protected int m_SwimringDurable = 3;
    /// <summary>
    /// Next position in m_SprayInkGroup; it wraps around in DoSprayInk.
    /// </summary>
    protected int m_SprayInkGroupIndex;
    /// <summary>
    /// Stays null if no object is tagged GamePlayer; DoAddGold then skips the speed scaling.
    /// </summary>
    private CSSlidingScript m_SlidingScript;

    protected UnityEngine.Color m_AttributeColor = UnityEngine.Color.white;

    void Start()
    {
        // Registers the instance that every static wrapper uses. Before this runs, those wrappers
        // are no-ops.
        m_This = this;

        UnityEngine.GameObject gamePlayer = UnityEngine.GameObject.FindGameObjectWithTag("GamePlayer");
        if (gamePlayer != null)
        {
            m_SlidingScript = gamePlayer.GetComponent<CSSlidingScript>();
        }

        // Clears the static run state before this method reads or shows any of it.
        CSSaveDataScript.ClearGameplayData();

        m_PausePanel.SetActive(false);

        // The pause button appears only once the tutorial step has reached END.
        m_PauseButton.SetActive(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END);

        m_ReplayButton.SetActive(false);

        for (int i = 0; i < m_DropWaterArray.Length; i++)
        {
            m_DropWaterArray[i].SetActive(false);
        }

        if (m_BestTime)
        {
            // Best time for the selected scene type and level. Levels are 1-based, so level 1
            // reads element 0.
            float bestTime = CSSaveDataScript.m_ThemeSceneSaveData[(int)CSSelectScript.m_SelectScene.m_SceneType].m_BestTime[CSSelectScript.m_SelectScene.m_SceneLevel - 1];
            m_BestTime.text = CSCommonFunctionScript.TimeFtoS(bestTime);
        }

        if (m_Time)
        {
            m_Time.text = CSCommonFunctionScript.TimeFtoS(0.0f);
        }

        m_TurnLeftButton.SetActive(false);
        m_TurnRightButton.SetActive(false);
        m_TurnLeftHint.gameObject.SetActive(false);
        m_TurnRightHint.gameObject.SetActive(false);
        m_RollPhoneHint.gameObject.SetActive(false);
        m_InverseTurn.SetActive(false);
        m_SlowDown.SetActive(false);

        // Expects an object tagged SceneManager that carries CSSceneManagerScript; its
        // CurrentTotalGold is copied into the run's total gold.
        UnityEngine.GameObject sceneManager = UnityEngine.GameObject.FindGameObjectWithTag("SceneManager");
        CSSceneManagerScript sceneManagerScript = sceneManager.GetComponent<CSSceneManagerScript>();

        CSSaveDataScript.m_GameplaySceneTotalGold = sceneManagerScript.CurrentTotalGold;
        // Starting text only. Later score updates go as "SetScore" messages to this label's
        // object.
        m_ScoreText.text = "000000000";
        m_Pass.gameObject.SetActive(false);

        m_SprayInkGroupIndex = 0;
    }

    void Update()
    {
        // Gameplay time grows in milliseconds (deltaTime * 1000), and only while sliding.
        if (m_IsSliding)
        {
            // 滑動計時
            CSSaveDataScript.m_GameplayTime += UnityEngine.Time.deltaTime * 1000.0f;
            if (m_Time)
            {
                m_Time.text = CSCommonFunctionScript.TimeFtoS(CSSaveDataScript.m_GameplayTime);
            }

            // DropWaterFinish clears m_IsDropWater and stamps the time. Ten seconds later this
            // sets the flag again, plays sound 51 and spawns a new batch, so the cycle repeats for
            // as long as sliding lasts.
            if (!m_IsDropWater && (UnityEngine.Time.time - m_DropWaterTime) >= 10.0f)
            {
                m_IsDropWater = true;
                CSAudioManager.PlaySound(51);
                DoDropWater();
            }
        }
    }

    // 縮小動畫完成：關閉暫停面板
    private void PausePanelFadeOutFinish()
    {
        m_PausePanel.SetActive(false);
    }

    /// <summary>
    /// Opens or closes the pause panel with 0.5 s tweens that ignore Time.timeScale, and swaps the
    /// pause and replay buttons to match.
    /// </summary>
    private void Pause(bool enable)
    {
        if (m_PausePanel != null)
        {
            UIPanel pausePanelBGUIPanel = m_PausePanel.GetComponent<UIPanel>();

            // Ending the running tweens first stops a quick open-then-close from leaving two
            // tweens fighting over scale and alpha.
            HOTween.Kill(pausePanelBGUIPanel);
            HOTween.Kill(m_PausePanel.transform);

            TweenParms tweenParms = null;

            if (enable)
            {
                // The panel is turned on before it tweens, then grows from half size to full with
                // a bounce while its alpha rises from 0 to 1.
                m_PausePanel.SetActive(enable);
                m_PausePanel.transform.localScale = UnityEngine.Vector3.one * 0.5f;
                tweenParms = new TweenParms();
                tweenParms.UpdateType(UpdateType.TimeScaleIndependentUpdate).AutoKill(true).Prop("localScale", UnityEngine.Vector3.one).Ease(EaseType.EaseOutBounce);
                HOTween.To(m_PausePanel.transform, 0.5f, tweenParms);

                pausePanelBGUIPanel.alpha = 0.0f;
                tweenParms = new TweenParms();
                tweenParms.UpdateType(UpdateType.TimeScaleIndependentUpdate).AutoKill(true).Prop("alpha", 1.0f).Ease(EaseType.EaseOutQuart);
                HOTween.To(pausePanelBGUIPanel, 0.5f, tweenParms);
            }
            else
            {
                m_PausePanel.transform.localScale = UnityEngine.Vector3.one;
                tweenParms = new TweenParms();
                // The panel is turned off only in PausePanelFadeOutFinish, after the shrink ends,
                // so IsPause still reports true during the closing animation.
                tweenParms.UpdateType(UpdateType.TimeScaleIndependentUpdate).AutoKill(true).Prop("localScale", UnityEngine.Vector3.one * 0.5f).Ease(EaseType.EaseInBack).OnComplete(() => PausePanelFadeOutFinish());
                HOTween.To(m_PausePanel.transform, 0.5f, tweenParms);

                CSCommonFunctionScript.BlendingToZero(pausePanelBGUIPanel, "alpha", 0.5f, EaseType.EaseOutQuart, null, 0.0f);
            }
        }

        if (m_PauseButton != null)
        {
            m_PauseButton.SetActive(!enable);
        }

        if (m_ReplayButton != null)
        {
            m_ReplayButton.SetActive(enable);
        }
    }

    /// <summary>
    /// The pause state is the panel's activeSelf, so it stays true until the close tween completes.
    /// </summary>
    private bool IsPause()
    {
        if (m_PausePanel != null) return m_PausePanel.activeSelf;
        return false;
    }

    private void DoSprayInk()
    {
        // An empty group does nothing. With 3 groups, successive calls message groups 0, 1, 2, 0
        // and so on.
        if (m_SprayInkGroup.Length > 0)
        {
            m_SprayInkGroup[m_SprayInkGroupIndex].SendMessage("SprayInk", UnityEngine.SendMessageOptions.DontRequireReceiver);

            m_SprayInkGroupIndex = (m_SprayInkGroupIndex + 1) % m_SprayInkGroup.Length;
        }
    }

    private void DoDropWater()
    {
        // Drops 0 to 3 sit in the corners, between the 25% offset from the centre and a further
        // 10% band outward. Drops 4 and 5 sit at the left and right 25% mark. Every position is
        // scaled by m_ScreenScale z/w.
        int max = m_DropWaterArray.Length;
        float halfWidth = CSCommonDefineScript.m_Screen25Percent.x;
        float halfHeight = CSCommonDefineScript.m_Screen25Percent.y;

        for (int i = 0; i < max; i++)
        {
            m_DropWaterArray[i].SetActive(true);
            UISprite sprite = m_DropWaterArray[i].GetComponent<UISprite>();
            // An entry without a UISprite is left active but gets no position, size or fade.
            if (sprite == null) continue;

            // ── 定位（依 index）
            switch (i)
            {
                case 0:  // 左上
                    m_DropWaterArray[0].transform.localPosition = new UnityEngine.Vector3(
                        UnityEngine.Random.Range(-halfWidth - CSCommonDefineScript.m_Screen10Percent.x, -halfWidth) * CSCommonDefineScript.m_ScreenScale.z,
                        UnityEngine.Random.Range(halfHeight + CSCommonDefineScript.m_Screen10Percent.y, halfHeight) * CSCommonDefineScript.m_ScreenScale.w,
                        0.0f);
                    break;
                case 1:  // 右上
                    m_DropWaterArray[1].transform.localPosition = new UnityEngine.Vector3(
                        UnityEngine.Random.Range(halfWidth, halfWidth + CSCommonDefineScript.m_Screen10Percent.x) * CSCommonDefineScript.m_ScreenScale.z,
                        UnityEngine.Random.Range(halfHeight + CSCommonDefineScript.m_Screen10Percent.y, halfHeight) * CSCommonDefineScript.m_ScreenScale.w,
                        0.0f);
                    break;
                case 2:  // 左下
                    m_DropWaterArray[2].transform.localPosition = new UnityEngine.Vector3(
                        UnityEngine.Random.Range(-halfWidth - CSCommonDefineScript.m_Screen10Percent.x, -halfWidth) * CSCommonDefineScript.m_ScreenScale.z,
                        UnityEngine.Random.Range(-halfHeight - CSCommonDefineScript.m_Screen10Percent.y, -halfHeight) * CSCommonDefineScript.m_ScreenScale.w,
                        0.0f);
                    break;
                case 3:  // 右下
                    m_DropWaterArray[3].transform.localPosition = new UnityEngine.Vector3(
                        UnityEngine.Random.Range(halfWidth, halfWidth + CSCommonDefineScript.m_Screen10Percent.x) * CSCommonDefineScript.m_ScreenScale.z,
                        UnityEngine.Random.Range(-halfHeight - CSCommonDefineScript.m_Screen10Percent.y, -halfHeight) * CSCommonDefineScript.m_ScreenScale.w,
                        0.0f);
                    break;
                case 4:  // 最左
                    m_DropWaterArray[4].transform.localPosition = new UnityEngine.Vector3(
                        -halfWidth * CSCommonDefineScript.m_ScreenScale.z,
                        0.0f,
                        0.0f);
                    break;
                case 5:  // 最右
                    m_DropWaterArray[5].transform.localPosition = new UnityEngine.Vector3(
                        halfWidth * CSCommonDefineScript.m_ScreenScale.z,
                        0.0f,
                        0.0f);
                    break;
            }

            // ── 大小與旋轉
            float scale = UnityEngine.Random.Range(1.5f, 2.5f);
            // Size is the atlas sprite's inner size times a random 1.5 to 2.5; for example, 40x60
            // at 2.0 becomes 80x120.
            m_DropWaterArray[i].transform.localScale = new UnityEngine.Vector3(
                sprite.GetAtlasSprite().inner.width * scale,
                sprite.GetAtlasSprite().inner.height * scale,
                1.0f);
            // x and y of the random rotation are zeroed before it is assigned.
            UnityEngine.Quaternion rot = UnityEngine.Random.rotation;
            rot.x = 0.0f;
            rot.y = 0.0f;
            m_DropWaterArray[i].transform.localRotation = rot;

            // ── 淡出動畫
            sprite.color = UnityEngine.Color.white;
            TweenParms tp = new TweenParms();
            // Each drop's fade calls DropWaterFinish with that drop when it ends; the first of
            // these calls starts the next 10 s wait.
            tp.AutoKill(true).Prop("color", new UnityEngine.Color(1f, 1f, 1f, 0f)).Ease(EaseType.EaseOutSine)
              .OnComplete(gameObject, "DropWaterFinish", m_DropWaterArray[i], UnityEngine.SendMessageOptions.DontRequireReceiver);
            HOTween.To(sprite, m_SprayInkTime * 0.8f, tp);
        }
    }

    /// <summary>
    /// Runs once per drop. Only the first call of a batch stamps the time, because it also clears
    /// m_IsDropWater, so the wait counts from the first finished drop.
    /// </summary>
    private void DropWaterFinish(UnityEngine.GameObject drop)
    {
        if (drop != null) drop.SetActive(false);

        if (m_IsDropWater)
        {
            m_IsDropWater = false;
            m_DropWaterTime = UnityEngine.Time.time;
        }
    }

    /// <summary>
    /// Starts the run. It stops and hides the looping hints that DoCountDownNumber started, shows
    /// the touch buttons only when the accelerometer is off, resets the timer and starts the first
    /// water wait.
    /// </summary>
    private void DoSliding()
    {
        HOTween.Kill(m_TurnLeftHint);
        HOTween.Kill(m_TurnRightHint);
        HOTween.Kill(m_RollPhoneHint.transform);

        m_TurnLeftHint.gameObject.SetActive(false);
        m_TurnRightHint.gameObject.SetActive(false);
        m_RollPhoneHint.gameObject.SetActive(false);

        m_TurnLeftButton.SetActive(!CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);
        m_TurnRightButton.SetActive(!CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);

        m_IsSliding = true;

        CSSaveDataScript.m_GameplayTime = 0.0f;
        m_DropWaterTime = UnityEngine.Time.time;
        m_IsDropWater = false;
    }

    private void DoAddGold(int count)
    {
        CSSaveDataScript.m_GameplayGold += count;

        // 每 10 枚金幣播放天使音效
        if (CSSaveDataScript.m_GameplayGold % 10 == 0)
        {
            // Fires when the running total lands on a multiple of 10. With count above 1 the total
            // can skip past one; 8 plus 3 gives 11 and plays nothing.
            CSAngelScript.PlayAngelGoodItemSound();
        }

        // The combo rises by one per call, whatever count is.
        CSSaveDataScript.m_GameplayCombo++;
        if (CSSaveDataScript.m_GameplayCombo > CSSaveDataScript.m_GameplayMaxCombo)
        {
            CSSaveDataScript.m_GameplayMaxCombo = CSSaveDataScript.m_GameplayCombo;
        }
        m_ComboScript.DoCombo();

        // Integer division: combos 0 to 4 are tier 0 and 5 to 9 are tier 1.
        int comboLayer = CSSaveDataScript.m_GameplayCombo / m_ComboLevelCount;
        int comboScore = comboLayer * m_ComboBaseScore + m_ComboPlusScore;

        int appendScore = comboScore;
        if (m_SlidingScript != null)
        {
            float currentSpeed = m_SlidingScript.GetSpeed();
            // Speed above 12 gives 1.5x and below 8 gives 0.5x, truncated, so 300 becomes 450 or
            // 150; from 8 to 12 it is unchanged.
            if (currentSpeed > 12) { appendScore = (int)(appendScore * 1.5); }
            else if (currentSpeed < 8) { appendScore = (int)(appendScore * 0.5); }
        }

        CSSaveDataScript.m_GameplayScore += appendScore;
        m_ScoreText.gameObject.SendMessage("SetScore", CSSaveDataScript.m_GameplayScore, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }

    private void DoSubGold()
    {
        // Removes 5% of the gold, truncated. 39 gold loses 1 (1.95 truncated) and falls to 38;
        // below 20 gold nothing is removed.
        CSSaveDataScript.m_GameplayGold -= (int)(CSSaveDataScript.m_GameplayGold * 0.05f);
    }

    private void DoDisableCombo()
    {
        m_ComboScript.DisableCombo();
    }

    private void DoPass()
    {
        // Resets the banner to transparent and zero scale, then over 0.75 s fades it to white and
        // bounces it up to 814x344.
        m_Pass.gameObject.SetActive(true);
        m_Pass.color = new UnityEngine.Color(1f, 1f, 1f, 0f);
        m_Pass.transform.localScale = UnityEngine.Vector3.zero;

        CSCommonFunctionScript.ColorTo(m_Pass, UnityEngine.Color.white,
            0.75f, EaseType.EaseOutSine, null, 0.0f, false);
        CSCommonFunctionScript.LocalScaleTo(m_Pass.transform, new UnityEngine.Vector3(814.0f, 344.0f, 0.0f),
            0.75f, EaseType.EaseOutBounce, null, 0.0f, false);

        // 依玩家選擇的天使播對應稱讚音效
        if (CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01)
        {
            // Each angel type has its own sound; any other type plays none.
            CSAudioManager.PlaySound(16);
        }
        else if (CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02)
        {
            CSAudioManager.PlaySound(28);
        }
        else if (CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_03)
        {
            CSAudioManager.PlaySound(40);
        }
    }

    private void DoCountDownNumber(int number)
    {
        // number indexes the array directly, so it must be within m_CountDownScriptArray.
        m_CountDownScriptArray[number].PlayCountDown();

        if (number == 0)
        {
            // At zero a looping hint starts. In accelerometer mode it is a phone icon rocking
            // between 45 and 135 degrees on z. Otherwise the turn hints blink, their alpha
            // tweening to 0 and back every 0.4 s. These loops are endless until DoSliding ends
            // them.
            if (CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer)
            {
                m_RollPhoneHint.gameObject.SetActive(true);
                m_RollPhoneHint.transform.localRotation = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0.0f, 0.0f, 45.0f));
                HOTween.Kill(m_RollPhoneHint.transform);
                HOTween.To(m_RollPhoneHint.transform, 1f, new TweenParms().Prop("localRotation", new UnityEngine.Vector3(0.0f, 0.0f, 135.0f), false).Ease(EaseType.Linear).Loops(-1, LoopType.Yoyo));
            }
            else
            {
                m_TurnLeftHint.gameObject.SetActive(true);
                HOTween.Kill(m_TurnLeftHint);
                HOTween.To(m_TurnLeftHint, 0.4f, new TweenParms().Prop("alpha", 0, false).Ease(EaseType.EaseInOutCirc).Loops(-1, LoopType.Yoyo));

                m_TurnRightHint.gameObject.SetActive(true);
                HOTween.Kill(m_TurnRightHint);
                HOTween.To(m_TurnRightHint, 0.4f, new TweenParms().Prop("alpha", 0, false).Ease(EaseType.EaseInOutCirc).Loops(-1, LoopType.Yoyo));
            }
        }
    }

    private void DoTutorialHint(float time, string hint, CSTutorialHintScript.UI_POINTER pointer)
    {
        // Closes any open sub panel before the tutorial panel is shown. Content is set only if the
        // new current panel has CSTutorialHintScript.
        CSPanelControllerScript.HideSubPanel();
        CSPanelControllerScript.ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.TUTORIALHINT_PANEL);

        CSTutorialHintScript content = CSPanelControllerScript.CurrentPanel.GetComponent<CSTutorialHintScript>();
        if (content)
        {
            content.SetContent(time, hint, pointer);
        }
    }

    // ── 靜態委派（其他腳本以 CSHUDScript.EnablePause(...) 呼叫）
    public static void EnablePause(bool enable)
    {
        if (m_This) m_This.Pause(enable);
    }

    public static bool CheckPause()
    {
        // With no instance registered the game counts as not paused.
        if (m_This == null) return false;
        return m_This.IsPause();
    }

    public static void EnableFail(bool enable)
    {
        // The enable argument is ignored. A fail transition starts only when no fade is in
        // progress, so repeated calls during a fade do nothing.
        if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
        {
            CSFadeUIScript.Instance.SetActive(true);
            CSFadeUIScript.CallFadeIn(new System.Action(FinishForFail), 1.0f);
        }
    }

    private static void FinishForFail()
    {
        // Runs after the 1 s fade-in finishes. It switches module, removes this callback so it
        // does not fire again, then fades out over 0.5 s.
        CSModuleSystemInterface.Instance.ChangeModule(5);
        CSFadeUIScript.DestoryFadeInAction(new System.Action(FinishForFail));
        CSFadeUIScript.CallFadeOut(null, 0.5f);
    }

    public static void SprayInk()
    {
        if (m_This) m_This.DoSprayInk();
    }

    public static void DropWater()
    {
        if (m_This) m_This.DoDropWater();
    }

    public static void StartSliding()
    {
        if (m_This) m_This.DoSliding();
    }

    public static void AddGold(int count)
    {
        if (m_This) m_This.DoAddGold(count);
    }

    public static void SubGold()
    {
        if (m_This) m_This.DoSubGold();
    }

    public static void DisableCombo()
    {
        if (m_This) m_This.DoDisableCombo();
    }

    public static void InverseOnOff(bool enable)
    {
        // Toggles only the indicator object; the turning behaviour itself is not touched here.
        if (m_This) m_This.m_InverseTurn.SetActive(enable);
    }

    public static void SlowDownOnOff(bool enable)
    {
        if (m_This) m_This.m_SlowDown.SetActive(enable);
    }

    public static void Pass()
    {
        if (m_This) m_This.DoPass();
    }

    public static void PlayCountDownNumber(int number)
    {
        if (m_This) m_This.DoCountDownNumber(number);
    }

    public static void TutorialHint(float time, string hint, CSTutorialHintScript.UI_POINTER pointer)
    {
        if (m_This) m_This.DoTutorialHint(time, hint, pointer);
    }
}
