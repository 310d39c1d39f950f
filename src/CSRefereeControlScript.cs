/*
 * Shows one referee's portrait, name and description, animates them in and out, and destroys
 * itself after leaving. InitialReferee fills the widgets from the database entry for a referee
 * type. FadeIn fades the portrait in and grows the description box from zero height. FadeOut
 * reverses both and removes the object when the portrait fade ends.
 */
using UnityEngine;

public class CSRefereeControlScript : MonoBehaviour
{
    public UISprite m_RefereeHead;
    public UILabel m_RefereeDesc;

    public UILabel m_RefereeName;

    public UISprite m_RefereeRing;

    public void FadeIn()
    {
        // Starts fully transparent so the tween to white fades the portrait in over 0.75 seconds.
        m_RefereeHead.color = new Color(1, 1, 1, 0f);
        CSCommonFunctionScript.ColorTo(m_RefereeHead, Color.white, 0.75f, Holoville.HOTween.EaseType.EaseOutQuad);

        // A zero Y scale collapses the description box, which then bounces open to full size.
        m_RefereeDesc.transform.parent.localScale = new Vector3(1f, 0f, 0f);
        CSCommonFunctionScript.LocalScaleTo(m_RefereeDesc.transform.parent, Vector3.one, 0.75f, Holoville.HOTween.EaseType.EaseOutBounce);
    }

    public void FadeOut()
    {
        // Killing running tweens first keeps an unfinished FadeIn from fighting the exit animation
        // on the same targets.
        Holoville.HOTween.HOTween.Kill(m_RefereeHead);
        CSCommonFunctionScript.ColorTo(m_RefereeHead, new Color(1, 1, 1, 0f), 0.5f, 
                                       Holoville.HOTween.EaseType.EaseOutQuad, FadeOutFinish);

        Holoville.HOTween.HOTween.Kill(m_RefereeDesc.transform.parent);
        CSCommonFunctionScript.LocalScaleTo(m_RefereeDesc.transform.parent, new Vector3(1f, 0f, 0f), 0.5f, 
                                            Holoville.HOTween.EaseType.EaseOutBounce);
    }

    public void InitialReferee(CSGlobalDefineScript.REFEREE_TYPE type)
    {
        CSDataBaseScript.CSRefereeData data = CSDataBaseScript.instance.GetRefereeData(type);
        
        // With no database entry, every widget keeps what it already shows.
        if (data == null)
        {
            return;
        }

        m_RefereeHead.spriteName = data.m_RefereePhotoName;
        // Sizes the portrait from the atlas sprite's inner rectangle, e.g. an inner 100 by 80
        // gives a scale of 175 by 140.
        m_RefereeHead.transform.localScale = new Vector3(m_RefereeHead.GetAtlasSprite().inner.width * 1.75f, m_RefereeHead.GetAtlasSprite().inner.height * 1.75f, 0f);
        m_RefereeName.text = data.m_RefereeNameCHT + ":";
        m_RefereeDesc.text = data.m_RefereeDescCHT;

        // Each listed referee type gets a fixed ring color, with KIMTAOTI and YUZONE sharing one;
        // any other type keeps the current ring color.
        if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_CHIKE)
        {
            m_RefereeRing.color = new Color(1f, 0f, 17f/255f, 1f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_BAKA)
        {
            m_RefereeRing.color = new Color(0.34117648f, 0.85882354f, 0.06274509803921569f, 1f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_KIMTAOTI)
        {
            m_RefereeRing.color = new Color(0f, 0.6078431372549019f, 1f, 1f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_SEANSEAN)
        {
            m_RefereeRing.color = new Color(1f, 0.9490196078431372f, 0f, 1f);
        }
        else if (type == CSGlobalDefineScript.REFEREE_TYPE.REFEREE_YUZONE)
        {
            m_RefereeRing.color = new Color(0f, 0.6078431372549019f, 1f, 1f);
        }
    }

    private void FadeOutFinish()
    {
        Object.Destroy(gameObject);
    }
}
