/*
 * Shows one swimring entry in the collection grid. Enable sets the icon and sizes it. It shows the
 * icon in black with a disabled button when the saved count is zero, and in white and clickable
 * otherwise. Clicking the entry opens a preview object under the UIAnchor-tagged object. It then
 * sends PreviewSwimring with the stored type.
 */
using UnityEngine;

/// <summary>
/// 特泳圈收集邊間
/// </summary>
public class CSCollectSwimringScript : MonoBehaviour {

    /// <summary>
    /// 特泳圈圖示 SPRITE
    /// </summary>
    public UISprite m_SwimringIcon;

    /// <summary>
    /// 按鈕
    /// </summary>
    public UIButton m_Button;

    /// <summary>
    /// 預覽縮圖物件
    /// </summary>
    public GameObject m_Preview;

    /// <summary>
    /// 泳圈類型
    /// </summary>
    protected CSGlobalDefineScript.SWIMRING_TYPE m_Type;

    /// <summary>
    /// 天使SCRIPT
    /// </summary>
    protected CSAngelScript m_Angel;

    void Start()
    {
        m_Angel = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
    }

    /// <summary>
    /// 啟動此物件
    /// </summary>
    public void Enable(CSDataBaseScript.CSSwimringData data)
    {
        //初始化
        m_SwimringIcon.spriteName = data.m_SwimringIconName;
        // The icon is sized to its atlas sprite's inner width and height through localScale.
        m_SwimringIcon.transform.localScale = new Vector3(m_SwimringIcon.GetAtlasSprite().inner.width, m_SwimringIcon.GetAtlasSprite().inner.height, 0.0f);

        // Only a count of exactly 0 counts as not obtained. Any other value, including negative
        // ones, shows the entry as obtained.
        if (CSSaveDataScript.m_SwimringSaveArray[(int)data.m_SwimringType].m_Count == 0)
        {//如果沒有獲得的話
            m_SwimringIcon.color = Color.black;
            m_Button.isEnabled = false;
        }
        else
        {
            m_SwimringIcon.color = Color.white;
            m_Button.isEnabled = true;
        }

        // The type stored here is what OnClick later sends to the preview.
        m_Type = data.m_SwimringType;
    }

    /// <summary>
    /// 當按鈕點下去的時候..
    /// </summary>
    private void OnClick()
    {
        // With no preview prefab assigned, a click does nothing and plays no sound.
        if (m_Preview != null)
        {
            GameObject item = Instantiate(m_Preview, Vector3.zero, Quaternion.identity) as GameObject;
            item.transform.parent = GameObject.FindGameObjectWithTag("UIAnchor").transform;
            item.transform.localPosition = new Vector3(0.0f, 0.0f, -15.0f);
            item.transform.localScale = Vector3.one;
            item.SendMessage("PreviewSwimring",m_Type, SendMessageOptions.DontRequireReceiver);
            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
        }

    }
}
