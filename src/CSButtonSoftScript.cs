/*
 * Makes this object's transform pulse in an endless squash-and-stretch loop using HOTween, based
 * on the scale it had at Start. SoftStart stretches one axis while the other returns to normal,
 * then yo-yos between the two shapes. Update only acts once m_Button refers to a button. It
 * restarts the pulse when that button becomes enabled. It stops the pulse and restores the
 * starting scale when the button becomes disabled.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// 按鈕軟件效果
/// </summary>
public class CSButtonSoftScript : MonoBehaviour {

    /// <summary>
    /// 軟化量
    /// </summary>
    public Vector3 m_SoftMeter = new Vector3(1.02f, 1.02f, 1.1f);

    /// <summary>
    /// 軟化時間
    /// </summary>
    public float m_BlendingTime = 0.45f;

    /// <summary>
    /// 初始化大小
    /// </summary>
    protected Vector3 m_InitialScale;

    /// <summary>
    /// 按鈕
    /// </summary>
    protected UIButton m_Button;

    /// <summary>
    /// 是否正在軟化
    /// </summary>
    protected bool m_IsSoft;

    void Start()
    {
        m_Button = null;
        // Captured once, so every later pulse and every reset is measured from the scale the
        // object had when the script started.
        m_InitialScale = this.transform.localScale;

        SoftStart();
    }

    void OnDestroy()
    {
        Holoville.HOTween.HOTween.Kill(this.transform);
    }

    void Update()
    {
        if (m_Button == null)
        {
            return;
        }

        if (m_Button.isEnabled == true && m_IsSoft == false)
        {//如果按鈕啟動的話..
           SoftStart();
        }
        else if (m_Button.isEnabled == false && m_IsSoft == true)
        {//如果按鈕關閉的話
            // Killing the tweens first keeps a running loop from overwriting the reset scale on
            // its next update.
            Holoville.HOTween.HOTween.Kill(this.transform);
            this.transform.localScale = m_InitialScale;
        }
    }

    /// <summary>
    /// 軟體開始
    /// </summary>
    private void SoftStart()
    {
        // Only the x and y factors are used, and z is pinned to 1. For example, a start scale of
        // (100, 50) with factors of 1.02 gives the target (102, 51).
        Vector3 finalscale = new Vector3(m_InitialScale.x * m_SoftMeter.x, m_InitialScale.y * m_SoftMeter.y, 1.0f);
        // The loop starts from (initial x, stretched y), e.g. (100, 51), and tweens toward
        // (stretched x, initial y), e.g. (102, 50).
        this.transform.localScale = new Vector3(m_InitialScale.x, finalscale.y, 1.0f);
        TweenParms parms = new TweenParms();
        parms.AutoKill(true);
        parms.Prop("localScale", new Vector3(finalscale.x, m_InitialScale.y, 1.0f));
        parms.Ease(EaseType.EaseOutQuad);
        // A loop count of -1 repeats forever, and YoyoInverse plays each return leg backwards.
        parms.Loops(-1, LoopType.YoyoInverse);
        HOTween.To(this.transform, m_BlendingTime, parms);

        m_IsSoft = true;
    }
}
