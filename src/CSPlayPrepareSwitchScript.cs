/*
 * Switches the play-prepare tabs between the bikini, angel, scene and swim-ring panels.
 * m_CurrentPanel tracks the open panel. Switch takes a name that contains a tab word, hides the
 * current panel and shows the new one. It shows the angel panel for the Bikini and Swimring tabs
 * and hides it for the Scene tab, then moves m_PinkPage 9 units left of that tab's button. Each
 * Switch that gets past the early returns ends by sending Reset to the first child of
 * m_CurrentPanel, which must have at least one child. If the name matches no tab, only that Reset
 * runs.
 */
using UnityEngine;

public class CSPlayPrepareSwitchScript : MonoBehaviour {
    public GameObject m_BikiniPanel;  
    public GameObject m_AngelPanel;  
    public GameObject m_ScenePanel;  
    public GameObject m_SwimringPanel;  
    
    public GameObject m_PinkPage;
    public GameObject m_BikiniButton;           //比基尼按鈕
    public GameObject m_GirlButton;             //天使按鈕
    public GameObject m_SceneButton;            //方景按鈕
    public GameObject m_SwimringButton;         //游泳圈按鈕

    protected GameObject m_CurrentPanel; //紀錄目前物件


    // Use this for initialization
    void Start() {
        // The angel and bikini panels start visible together, matching the Bikini case of Switch.
        NGUITools.SetActive(m_AngelPanel, true);
        NGUITools.SetActive(m_ScenePanel, false);
        NGUITools.SetActive(m_SwimringPanel, false);
        if (m_BikiniPanel) {
            NGUITools.SetActive(m_BikiniPanel, true);
        }

        // m_CurrentPanel is set even when m_BikiniPanel is unassigned.
        m_CurrentPanel = m_BikiniPanel;

        // The girl button is hidden at start, so the angel tab is only reachable by sending
        // "Angel" to Switch.
        m_GirlButton.SetActive(false);
    }

    /// <summary> 切換其他面板 </summary>
    /// <param name="name">面板名稱：Angel、Bikini、Scene、Swimring</param>
    void Switch(string name) {
        //case Angel
        if (name.Contains("Angel")) {
            // Re-selecting the open tab returns before the Reset message at the end.
            if (m_CurrentPanel == m_AngelPanel)
                return;
            NGUITools.SetActive(m_CurrentPanel, false);
            NGUITools.SetActive(m_AngelPanel, true);
            m_CurrentPanel = m_AngelPanel;
            // The marker sits 9 units left of the button, so a button at (120, 50, 0) puts it at
            // (111, 50, 0).
            m_PinkPage.transform.localPosition = m_GirlButton.transform.localPosition + new Vector3(-9.0f, 0.0f, 0.0f);
        }
        //case Bikini
        else if (name.Contains("Bikini")) {
            if (m_CurrentPanel == m_BikiniPanel)
                return;
            NGUITools.SetActive(m_CurrentPanel, false);
            NGUITools.SetActive(m_BikiniPanel, true);
            
            // The angel panel may have been hidden by the Scene tab, so it is turned back on here.
            if ( ! m_AngelPanel.activeSelf) {
                NGUITools.SetActive(m_AngelPanel, true);
            }

            m_CurrentPanel = m_BikiniPanel;
            m_PinkPage.transform.localPosition = m_BikiniButton.transform.localPosition + new Vector3(-9.0f, 0.0f, 0.0f);
        }
        //case Scene
        else if (name.Contains("Scene")) {
            if (m_CurrentPanel == m_ScenePanel)
                return;
            NGUITools.SetActive(m_CurrentPanel, false);
            NGUITools.SetActive(m_ScenePanel, true);

            // Only the Scene tab hides the angel panel.
            if (m_AngelPanel.activeSelf) {
                NGUITools.SetActive(m_AngelPanel, false);
            }

            m_CurrentPanel = m_ScenePanel;
            m_PinkPage.transform.localPosition = m_SceneButton.transform.localPosition + new Vector3(-9.0f, 0.0f, 0.0f);
        }
        //case Swimring
        else if (name.Contains("Swimring")) {
            if (m_CurrentPanel == m_SwimringPanel)
                return;
            NGUITools.SetActive(m_CurrentPanel, false);
            NGUITools.SetActive(m_SwimringPanel, true);

            // This restores the angel panel after the Scene tab, as in the Bikini case.
            if (! m_AngelPanel.activeSelf) {
                NGUITools.SetActive(m_AngelPanel, true);
            }

            m_CurrentPanel = m_SwimringPanel;
            m_PinkPage.transform.localPosition = m_SwimringButton.transform.localPosition + new Vector3(-9.0f, 0.0f, 0.0f);
        }

        //Fix
        m_CurrentPanel.transform.GetChild(0).gameObject.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
    }

}
