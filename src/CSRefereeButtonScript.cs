/*
 * Shows and hides a referee portrait panel. Initial fills the head sprite, name and description
 * from the database for the given referee type and tints the inner ring by type. It then fades the
 * head, ring, outer frame and dialog frame from transparent to opaque over 0.75 s and shows the
 * text labels. Disable fades the same four sprites out and hides the labels at once. When the
 * head's fade ends, FadeOutFinish deactivates the whole object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSRefereeButtonScript : MonoBehaviour {

    public CSGlobalDefineScript.REFEREE_TYPE m_RefereeType;
    public UISprite m_RefereeHead;
    public UISprite m_RefereeRing;
    public UISprite m_RefereeRingFrame; 
    public UILabel m_RefereeName;
    public UILabel m_RefereeDesc;
    
    public UISprite m_DialogFrame;

    //切換到此裁判時起始化
    protected void Initial(CSGlobalDefineScript.REFEREE_TYPE type) {

        m_RefereeType = type;
        CSDataBaseScript.CSRefereeData data = CSDataBaseScript.instance.GetRefereeData(type);
        // Without data, only m_RefereeType has changed: no text is set and nothing fades in.
        if (data == null) {
            return;
        }
        //填入裁判頭像
        m_RefereeHead.spriteName = data.m_RefereePhotoName;
        // The head's local scale becomes the width and height of the atlas sprite's inner
        // rectangle, so the portrait's size follows the sprite chosen above.
        m_RefereeHead.transform.localScale = new Vector3(m_RefereeHead.GetAtlasSprite().inner.width, m_RefereeHead.GetAtlasSprite().inner.height, 0.0f);
        
        //填入裁判名字
        m_RefereeName.text = data.m_RefereeNameCHT + ":";

        //填入裁判描述
        m_RefereeDesc.text = data.m_RefereeDescCHT;

        //根據裁判類型設定內圈顏色
        if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_ROBOT) {
            // Types not listed here keep whatever ring colour was set before; KIMTAOTI and YUZONE
            // share the same blue.
            m_RefereeRing.color = new Color(1.0f, 0.0f, 0.06666667f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_BAKA) {
            m_RefereeRing.color = new Color(87.0f / 255.0f, 219.0f / 255.0f, 16.0f / 255.0f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_KIMTAOTI) {
            m_RefereeRing.color = new Color(0.0f, 155.0f / 255.0f, 1.0f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_SEANSEAN) {
            m_RefereeRing.color = new Color(1.0f, 242.0f / 255.0f, 0.0f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_YUZONE) {
            m_RefereeRing.color = new Color(0.0f, 155.0f / 255.0f, 1.0f);
        }

        //頭像淡入
        HOTween.Kill(m_RefereeHead);
        // Each Kill stops a tween still running on that sprite. This also stops a fade-out from
        // Disable, so its FadeOutFinish cannot deactivate the object after this fade-in starts.
        m_RefereeHead.color = new Color(1, 1, 1, 0);
        CSCommonFunctionScript.ColorTo(m_RefereeHead, Color.white, 0.75f, EaseType.EaseOutSine, null);

        //外圈淡入
        HOTween.Kill(m_RefereeRingFrame);
        m_RefereeRingFrame.color = new Color(1, 1, 1, 0);
        CSCommonFunctionScript.ColorTo(m_RefereeRingFrame, Color.white, 0.75f, EaseType.EaseOutSine, null);

        //內圈淡入
        HOTween.Kill(m_RefereeRing);
        // The ring keeps its type colour, and only its alpha goes from 0 to 1, while the head and
        // frames fade to white.
        m_RefereeRing.color = new Color(m_RefereeRing.color.r, m_RefereeRing.color.g, m_RefereeRing.color.b, 0);
        CSCommonFunctionScript.ColorTo(m_RefereeRing, new Color(m_RefereeRing.color.r, m_RefereeRing.color.g, m_RefereeRing.color.b,1.0f), 0.75f, EaseType.EaseOutSine, null);

        HOTween.Kill(m_DialogFrame);
        m_DialogFrame.color = new Color(1, 1, 1, 0);
        CSCommonFunctionScript.ColorTo(m_DialogFrame, new Color(1, 1, 1, 1.0f), 0.75f, EaseType.EaseOutSine, null);

        //文字打開
        m_RefereeName.gameObject.SetActive(true);
        m_RefereeDesc.gameObject.SetActive(true);
    }

    //關閉裁判頭像ＵＩ，頭像和對話框淡出
    protected void Disable() {

        //頭像淡出
        HOTween.Kill(m_RefereeHead);
        // Only the head's tween carries the FadeOutFinish callback, so the object is deactivated
        // once, after 0.75 s.
        CSCommonFunctionScript.ColorTo(m_RefereeHead, new Color(1, 1, 1, 0), 0.75f, EaseType.EaseOutSine, FadeOutFinish);

        //內圈淡出
        HOTween.Kill(m_RefereeRing);
        CSCommonFunctionScript.ColorTo(m_RefereeRing, new Color(m_RefereeRing.color.r, m_RefereeRing.color.g, m_RefereeRing.color.b, 0), 0.75f, EaseType.EaseOutSine, null);

        //外圈淡出
        HOTween.Kill(m_RefereeRingFrame);
        CSCommonFunctionScript.ColorTo(m_RefereeRingFrame, new Color(1, 1, 1, 0), 0.75f, EaseType.EaseOutSine, null);

        //對話框淡出
        HOTween.Kill(m_DialogFrame);
        CSCommonFunctionScript.ColorTo(m_DialogFrame, new Color(1, 1, 1, 0), 0.75f, EaseType.EaseOutSine, null);

        //文字關閉
        m_RefereeName.gameObject.SetActive(false);
        // The labels are switched off immediately rather than faded.
        m_RefereeDesc.gameObject.SetActive(false);
    }

    //頭像淡出結束，隱藏自己
    protected void FadeOutFinish() {
        gameObject.SetActive(false);
    }
}
