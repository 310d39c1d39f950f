using UnityEngine;

/// <summary>
/// 顏色閃爍 SCRIPT (SPRITE)
/// </summary>
public class CSColorShiningScript : MonoBehaviour {

    /// <summary>
    /// 插值的顏色
    /// </summary>
    public Color m_Color = Color.yellow;

    /// <summary>
    /// 屬於某個控制元件
    /// </summary>
    public UISprite m_Sprite;

    /// <summary>
    /// 下個顏色
    /// </summary>
    protected Color m_NextColor;

    void Start()
    {
        m_NextColor = m_Color;
        ChangeColor(m_NextColor);
    }

    /// <summary>
    /// 當顏色改變結束的時候..
    /// </summary>
    private void ColorChangeFinish()
    {
        ChangeColor(m_NextColor);
    }

    /// <summary>
    /// 改變顏色
    /// </summary>
    private void ChangeColor(Color color)
    {
        // Alternates between the set colour and white, each step 0.2 s, chained by the finish
        // callback forever.
        if (color == m_Color)
        {
            m_NextColor = Color.white;
        }
        else
        {
            m_NextColor = m_Color;
        }

        CSCommonFunctionScript.ColorTo(m_Sprite, color, 0.2f, Holoville.HOTween.EaseType.EaseOutSine, ColorChangeFinish, 0.0f, false);
    }
}
