/*
 * Drives a scrolling NGUI content panel that shows either the credits root or the trophy root.
 * Switch is reached by the SendMessage("Switch", ...) calls in CSOtherPanelButtonScript. Both
 * Start and Switch move the panel back to local y 127, call RestrictWithinBounds(false) and set
 * the clip range y to -177, so each view opens from the same scroll position.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSContentScript : MonoBehaviour
{
    //全域變數
    //GameObject
    public GameObject m_ThophyRoot;			//獎盃物件
    public GameObject m_CreditRoot;			//製作廠商物件

    //物件無法直接序列化，所以會使用 GameObject　來放置物件
    protected GameObject m_CurrentContent; //目前所有的付費物件

    void Start ()
    {
        // Only the credits are hidden on start, and the trophy root keeps whatever active state
        // the scene gave it.
        if(m_CreditRoot != null)
            m_CreditRoot.SetActive(false);

        this.transform.localPosition = new Vector3(0.0f, 127.0f, 0.0f);

        UIDraggablePanel dragPanel = GetComponent<UIDraggablePanel>();
        if (dragPanel)
        {
            dragPanel.RestrictWithinBounds(false);
        }

        UIPanel panel = GetComponent<UIPanel>();
        if (panel)
        {
            // clipRange is a Vector4 struct, so the copy must be written back or the change is
            // lost.
            Vector4 clip = panel.clipRange;
            clip.y = -177.0f;
            panel.clipRange = clip;
        }
    }

    /// <summary> 切換目前內容物件 </summary>
    /// <param name="name"> 說明/其他:獎牌、製作廠商</param>
    void Switch(string name)
    {
        //case Credit
        if (name.Equals("Credit"))
        {
            // NGUITools.SetActive changes children too, and exactly one of the two roots ends up
            // active.
            NGUITools.SetActive(m_CreditRoot, true);
            NGUITools.SetActive(m_ThophyRoot, false);
        }
        else if (name.Equals("Trophy"))
        {
            NGUITools.SetActive(m_CreditRoot, false);
            NGUITools.SetActive(m_ThophyRoot, true);
        }

        // This reset also runs when the name matches neither case, leaving the visible root
        // unchanged.
        this.transform.localPosition = new Vector3(0.0f, 127.0f, 0.0f);

        UIDraggablePanel dragPanel = GetComponent<UIDraggablePanel>();
        if (dragPanel)
        {
            dragPanel.RestrictWithinBounds(false);
        }

        UIPanel panel = GetComponent<UIPanel>();
        if (panel)
        {
            Vector4 clip = panel.clipRange;
            clip.y = -177.0f;
            panel.clipRange = clip;
        }
    }
}
