/*
 * Shows the credits screen. It slides in from x = -1500 and scrolls the list panel upward at 50
 * units per second until it stops at y = 3920. Each frame the panel's clip range moves the
 * opposite way, so the visible window stays in place while the content rolls through it. While
 * either slide runs, the fade mask is switched on. After sliding out, the screen destroys itself
 * and brings the main menu back in.
 */
using UnityEngine;

/// <summary>
/// 製作群介面..
/// </summary>
public class CSCreditContorlScript : MonoBehaviour {

    /// <summary>
    /// LIST PANEL
    /// </summary>
    public UIPanel m_ListPanel;

    void Start()
    {
        // The screen starts off-screen to the left, where FadeIn expects it.
        this.transform.localPosition = new Vector3(-1500.0f, 0.0f, 0.0f);
    }

    void Update()
    {
        m_ListPanel.transform.localPosition += new Vector3(0.0f, 50.0f * Time.deltaTime, 0.0f);
        if (m_ListPanel.transform.localPosition.y >= 3920.0f)
        {//最後一秒停住在最後一頁
            m_ListPanel.transform.localPosition = new Vector3(m_ListPanel.transform.localPosition.x, 3920.0f, m_ListPanel.transform.localPosition.z);
        }
        // Clip y equals 20 minus the panel's y. For example, with the panel at y = 100 the clip
        // centre is at -80 in panel space, which is still +20 on screen.
        m_ListPanel.clipRange = new Vector4(0.0f, -m_ListPanel.transform.localPosition.y + 20.0f, m_ListPanel.clipRange.z, m_ListPanel.clipRange.w);
    }

    /// <summary>
    /// 淡入
    /// </summary>
    private void FadeIn()
    {
        this.transform.localPosition = new Vector3(-1500.0f, 0.0f, 0.0f);
        CSCommonFunctionScript.LocalMoveTo(this.transform, Vector3.zero, 0.75f, Holoville.HOTween.EaseType.EaseInOutQuad, FadeInFinish, 0.0f);
        // The mask is turned on for the slide and off again in FadeInFinish.
        CSFadeMaskButtonScript.Enable(true);
    }

    /// <summary>
    /// 當淡入完成的時候..
    /// </summary>
    private void FadeInFinish()
    {
        CSFadeMaskButtonScript.Enable(false);
    }

    /// <summary>
    /// 淡出
    /// </summary>
    private void FadeOut()
    {
        CSCommonFunctionScript.LocalMoveTo(this.transform, new Vector3(-1500.0f,0.0f,0.0f), 0.5f, Holoville.HOTween.EaseType.EaseInBack, FadeOutFinish, 0.0f);
        CSFadeMaskButtonScript.Enable(true);
    }

    /// <summary>
    /// 當淡出完成的時候..
    /// </summary>
    private void FadeOutFinish()
    {
        CSFadeMaskButtonScript.Enable(false);
        Destroy(this.gameObject);
        // The main menu is faded in only after this screen is destroyed.
        CSPanelControllerScript.FadeInMainMenuBehind();
    }
}
