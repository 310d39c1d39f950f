/*
 * Provides two label effects. CSFontShiningScript's Shining call swaps the label's effect colour
 * and enlarges it to 1.2 times its size, and Update restores both after m_DurationTime seconds.
 * CSNumberChangeScript parses its label's text each LateUpdate. When the number changes, it
 * flashes the add or reduce colour and scales up. Finish then tweens the colour and scale back.
 */
using UnityEngine;

/// <summary>
/// 字形變大 SCRIPT (LABLE)
/// </summary>
public class CSFontShiningScript : MonoBehaviour {

    /// <summary>
    /// 顯示的標籤
    /// </summary>
    public UILabel m_Label;

    /// <summary>
    /// 震盪的顏色
    /// </summary>
    public Color m_ShiningColor;

    /// <summary>
    /// 持續時間
    /// </summary>
    public float m_DurationTime;

    /// <summary>
    /// 重新時間
    /// </summary>
    protected float m_DTime;

    /// <summary>
    /// 開始時間
    /// </summary>
    protected float m_STime;

    /// <summary>
    /// 這個按鈕是否正在震盪中
    /// </summary>
    protected bool m_IsShining;

    /// <summary>
    /// 顏色
    /// </summary>
    protected Color m_Color;

    /// <summary>
    /// 大小
    /// </summary>
    protected Vector3 m_Scale;

    /// <summary>
    /// 震盪
    /// </summary>
    protected bool m_Shing;

    void Start()
    {
        // The effect colour and scale are captured at Start, and these are the values restored
        // after a shine.
        m_Color = m_Label.effectColor;
        m_Scale = this.transform.localScale;
    }

    void Update()
    {
        if (m_IsShining == false)
        {
            return;
        }

        // For example, a 0.5-second duration with a shine started at t = 10 restores the label on
        // the first frame at or after t = 10.5.
        if (Time.time - m_DTime >= m_DurationTime)
        {//當我是震盪的時候
            m_Label.effectColor = m_Color;
            this.transform.localScale = m_Scale;
            m_IsShining = false;
        }

    }

    /// <summary>
    /// 震盪顏色
    /// </summary>
    private void Shining()
    {
        // Calls during an active shine are ignored and do not extend the timer.
        if (m_IsShining)
        {
            return;
        }

        m_DTime = Time.time;
        m_STime = Time.time;
        m_IsShining = true;
        m_Shing = true;
        m_Label.effectColor = m_ShiningColor;
        this.transform.localScale = m_Scale * 1.2f;
    }

}

/// <summary>
/// 數字變換 SCRIPT (LABLE)
/// </summary>
public class CSNumberChangeScript : MonoBehaviour {

    /// <summary>
    /// 標籤
    /// </summary>
    protected UILabel m_Lable;

    /// <summary>
    /// 標籤數字
    /// </summary>
    protected int m_Number;

    /// <summary>
    /// 本來的大小
    /// </summary>
    protected Vector3 m_OriginalScale;

    /// <summary>
    /// 本來的顏色
    /// </summary>
    protected Color m_OriginalColor;

    /// <summary>
    /// 用來表示加法動畫的顏色
    /// </summary>
    public Color m_AddColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);

    /// <summary>
    /// 用來表示減法動畫的顏色
    /// </summary>
    public Color m_ReduceColor = new Color(1.0f, 0.0f, 0.0f,1.0f);

    void Start()
    {
        m_Lable = this.GetComponent<UILabel>();
        // Starting at 0 means the first nonzero text the label shows plays the increase animation.
        m_Number = 0;
        m_OriginalScale = this.transform.localScale;
        m_OriginalColor = m_Lable.color;
    }

    void LateUpdate()
    {
        // Empty text is skipped, so a blank label neither parses nor animates.
        if (string.IsNullOrEmpty(m_Lable.text))
        {
            return;
        }

        // The text must be a plain integer. int.Parse throws on anything else, such as "1,000",
        // and that frame's check stops there.
        int number = int.Parse(m_Lable.text);
        if (number != m_Number)
        {
            // The comparison uses the previous value before it is overwritten. For example, going
            // from 5 to 3 plays the reduce colour.
            this.ModifyAnimation(number > m_Number);
            m_Number = number;
        }
    }

    /// <summary>
    /// 修改動畫
    /// </summary>
    /// <param name="isadd"></param>
    private void ModifyAnimation(bool isadd)
    {
        if (isadd)
        {
            CSCommonFunctionScript.FontColorTo(m_Lable, m_AddColor, m_Lable.effectColor, 0.2f, Holoville.HOTween.EaseType.EaseOutQuart, null, 0.0f);
        }
        else
        {
            CSCommonFunctionScript.FontColorTo(m_Lable, m_ReduceColor, m_Lable.effectColor, 0.2f, Holoville.HOTween.EaseType.EaseOutQuart, null, 0.0f);
        }
        // Finish runs when the scale-up completes, and it tweens both colour and scale back to the
        // values captured at Start.
        CSCommonFunctionScript.LocalScaleTo(this.transform, m_OriginalScale * 1.2f, 0.2f, Holoville.HOTween.EaseType.EaseOutQuart, Finish, 0.0f, false);
    }

    /// <summary>
    /// 完成
    /// </summary>
    private void Finish()
    {
        CSCommonFunctionScript.FontColorTo(m_Lable, m_OriginalColor, m_Lable.effectColor, 0.2f, Holoville.HOTween.EaseType.EaseOutQuart, null, 0.0f);
        CSCommonFunctionScript.LocalScaleTo(this.transform, m_OriginalScale, 0.2f, Holoville.HOTween.EaseType.EaseOutQuart, null, 0.0f, false);
    }
}
