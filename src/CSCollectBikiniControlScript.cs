/*
 * Runs the bikini collection page. SwitchBikini pushes one bikini into every photo slot and both
 * reward buttons, then cross-fades the large bikini sprite. The fade-out callback reads m_Bikini
 * to pick the new image. FadeIn and FadeOut fade the alpha of two panels. FadeOut also hides the
 * photos, and the page destroys itself when the first panel finishes fading. Both fades are
 * private and are reached through SendMessage, as the close button does.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// 收集比基尼 額外頁面
/// </summary>
public class CSCollectBikiniControlScript : MonoBehaviour {

    /// <summary>
    /// BG2 PANEL
    /// </summary>
    public UIPanel m_Panel1;

    /// <summary>
    /// BG3 PANEL
    /// </summary>
    public UIPanel m_Panel2;

    /// <summary>
    /// 相片按鈕
    /// </summary>
    public CSCollectBikiniPhotoButtonScript[] m_PhotoButtonArray;

    /// <summary>
    /// 銀牌獎勵
    /// </summary>
    public CSCollectBikiniButtonScript m_GreatRewardButton;

    /// <summary>
    /// 金牌獎勵
    /// </summary>
    public CSCollectBikiniButtonScript m_ExcellentRewardButton;

    /// <summary>
    /// 縮角
    /// </summary>
    public UISprite m_BikiniSprite;

    /// <summary>
    /// 比基尼類型
    /// </summary>
    protected CSGlobalDefineScript.BIKINI_TYPE m_Bikini;

    /// <summary>
    /// 換比基尼像
    /// </summary>
    /// <param name="bikini"></param>
    public void SwitchBikini(CSGlobalDefineScript.BIKINI_TYPE bikini)
    {
        m_Bikini = bikini;
        for (int i = 0; i < m_PhotoButtonArray.Length; i++)
        {
            // Each slot gets its position in the array as its photo number.
            m_PhotoButtonArray[i].InitialPhoto(bikini, i);
        }
        m_GreatRewardButton.SetReward(bikini);
        m_ExcellentRewardButton.SetReward(bikini);

        // Stopping tweens on the sprite first means a quick second switch does not leave the
        // previous fade running. The callback reads m_Bikini, so it shows the latest selection.
        HOTween.Kill(m_BikiniSprite);
        CSCommonFunctionScript.ColorTo(m_BikiniSprite, new Color(1.0f, 1.0f, 1.0f, 0.0f), 0.2f, EaseType.EaseOutQuart, delegate()
        {
            m_BikiniSprite.spriteName = CSDataBaseScript.instance.GetBikiniData(m_Bikini).m_BikiniIconName;
            // The sprite is sized to twice its atlas sprite's inner size.
            m_BikiniSprite.transform.localScale = new Vector3(m_BikiniSprite.GetAtlasSprite().inner.width * 2.0f, m_BikiniSprite.GetAtlasSprite().inner.height * 2.0f, 1.0f);
            HOTween.Kill(m_BikiniSprite);
            CSCommonFunctionScript.ColorTo(m_BikiniSprite, Color.white, 0.3f, EaseType.EaseOutQuart, null, 0.0f, false);

        }, 0.0f, false);

    }


    /// <summary>
    /// 淡入
    /// </summary>
    private void FadeIn()
    {
        HOTween.Kill(m_Panel1);
        HOTween.Kill(m_Panel2);
        // Alpha is reset to 0, so the fade-in always starts from fully transparent, even if an
        // earlier fade was cut short.
        m_Panel1.alpha = 0.0f;
        m_Panel2.alpha = 0.0f;
        CSCommonFunctionScript.BlendingToOne(m_Panel1, "alpha", 0.75f, EaseType.EaseOutSine, null, 0.0f);
        CSCommonFunctionScript.BlendingToOne(m_Panel2, "alpha", 0.75f, EaseType.EaseOutSine, null, 0.0f);
    }

    /// <summary>
    /// 淡出
    /// </summary>
    private void FadeOut()
    {
        HOTween.Kill(m_Panel1);
        HOTween.Kill(m_Panel2);
        // Only the first panel's fade carries the finish callback, so the page is destroyed once.
        CSCommonFunctionScript.BlendingToZero(m_Panel1, "alpha", 0.75f, EaseType.EaseOutSine, FadeOutFinish, 0.0f);
        CSCommonFunctionScript.BlendingToZero(m_Panel2, "alpha", 0.75f, EaseType.EaseOutSine, null, 0.0f);

        for (int i = 0; i < m_PhotoButtonArray.Length; i++)
        {
            m_PhotoButtonArray[i].DisablePhoto();
        }
    }

    /// <summary>
    /// 淡出結束..
    /// </summary>
    private void FadeOutFinish()
    {
        Destroy(this.gameObject);
    }

}
