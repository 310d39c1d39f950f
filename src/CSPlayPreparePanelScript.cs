/*
 * Runs the play-prepare panel's entry and exit animations with HOTween. Awake sets the viewport to
 * the camera tagged UICamera and hides the referee group and dialog panel. FadeIn drops m_Panel in
 * from y -1000 with a bounce, slides the referee group and dialog back to the origin after a 0.5 s
 * delay, and creates a referee panel under this transform. FadeOut shrinks m_Panel to zero over
 * 0.5 s, slides the referee group and dialog to x 1500 in 0.3 s, and destroys this whole
 * GameObject when the shrink ends.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary> 建立遊玩場景流程 </summary>
public class CSPlayPreparePanelScript : MonoBehaviour {
    public GameObject m_Panel;
    public GameObject m_RefereeGroup;
    public GameObject m_DialogPanel;

    public UIViewport m_Viewport;
    public GameObject m_RefereePanel;
    protected GameObject m_RefereePanelInstance;

    void Awake() {
        if (m_Viewport)
            m_Viewport.sourceCamera = GameObject.FindGameObjectWithTag("UICamera").camera;

        if (m_RefereeGroup)
            m_RefereeGroup.SetActive(false);

        if (m_DialogPanel)
            m_DialogPanel.SetActive(false);
    }

    /// <summary>
    /// Tween 淡出動畫結束  by FadeOut.DoTween 
    /// </summary>
    void FadeOutFinish() {
        // Destroying this GameObject also removes any referee panel instance FadeIn parented under
        // it.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Tween Panel 淡出動畫（ HOTween.To By EffectButtonScript.OnClick ）
    /// </summary>
    void FadeOut() {
        //Panel01
        if (m_Panel == null) {
            return;
        }

        // The scale is reset to one so the shrink always starts from full size, even if the tween
        // it kills had scaled the panel.
        m_Panel.transform.localScale = Vector3.one; //Initial
        // This stops any FadeIn tween still moving this transform so the two tweens do not run at
        // once.
        HOTween.Kill(m_Panel.transform); //KillTweensOf

        TweenParms tweenParms = new TweenParms();
        // AutoKill lets HOTween dispose of the tween once it completes.
        tweenParms.AutoKill(true);
        tweenParms.Prop("localScale", Vector3.zero);
        tweenParms.Ease(EaseType.EaseOutSine);
        // The destroy is tied to the 0.5 s panel shrink, and the 0.3 s side slides end before it.
        tweenParms.OnComplete(new TweenDelegate.TweenCallback(FadeOutFinish));
        HOTween.To(m_Panel.transform, 0.5f, tweenParms); //Play effect of TweenPanel

        //Initial Object
        if (m_RefereeGroup != null) {
            tweenParms = new TweenParms();
            tweenParms.AutoKill(true);
            tweenParms.Prop("localPosition", new Vector3(1500.0f, 0.0f, 0.0f));
            tweenParms.Ease(EaseType.EaseOutSine);
            HOTween.To(m_RefereeGroup.transform, 0.3f, tweenParms);
        }

        if (m_DialogPanel != null) {
            tweenParms = new TweenParms();
            tweenParms.AutoKill(true);
            tweenParms.Prop("localPosition", new Vector3(1500.0f, 0.0f, 0.0f));
            tweenParms.Ease(EaseType.EaseOutSine);
            HOTween.To(m_DialogPanel.transform, 0.3f, tweenParms);
        }
    }

    /// <summary>
    /// Tween Panel 淡入動畫（ HOTween.To By EffectButtonScript.Start）
    /// </summary>
    void FadeIn() {
        //Panel01
        if (m_Panel == null) {
            return;
        }

        // The two-argument constructor leaves z at 0.
        m_Panel.transform.localPosition = new Vector3(0, -1000); //Initial
        // Any running FadeOut is killed here too, which also cancels its FadeOutFinish callback.
        HOTween.Kill(m_Panel.transform); //KillTweensOf

        TweenParms tweenParms = new TweenParms();
        tweenParms.AutoKill(true);
        tweenParms.Prop("localPosition", Vector3.zero);
        tweenParms.Ease(EaseType.EaseOutBounce);
        HOTween.To(m_Panel.transform, 0.4f, tweenParms); //Play effect of TweenPanel

        //initial Object
        if (m_RefereeGroup != null) {
            tweenParms = new TweenParms();
            tweenParms.AutoKill(true);
            tweenParms.Prop("localPosition", new Vector3(0.0f, 0.0f, 0.0f));
            tweenParms.Ease(EaseType.EaseOutSine);
            // The 0.5 s delay starts these slides after the 0.4 s panel bounce has finished.
            tweenParms.Delay(0.5f);
            HOTween.To(m_RefereeGroup.transform, 0.4f, tweenParms);
        }

        if (m_DialogPanel != null) {
            tweenParms = new TweenParms();
            tweenParms.AutoKill(true);
            tweenParms.Prop("localPosition", new Vector3(0.0f, 0.0f, 0.0f));
            tweenParms.Ease(EaseType.EaseOutSine);
            tweenParms.Delay(0.5f);
            HOTween.To(m_DialogPanel.transform, 0.4f, tweenParms); //work good
        }

        if (m_RefereePanel) {
            // Each FadeIn call creates a new instance, and the field keeps only the latest one.
            m_RefereePanelInstance = Instantiate(m_RefereePanel, Vector3.zero, Quaternion.identity) as GameObject;
            m_RefereePanelInstance.transform.parent = this.transform;
            m_RefereePanelInstance.transform.localPosition = Vector3.zero;
            m_RefereePanelInstance.transform.localScale = Vector3.one;
        }
    }
}
