using UnityEngine;

public class CSCollectBikiniAngelSelectScript : MonoBehaviour {

    public enum BUTTON_TYPE {
        /// <summary>
        /// 前一個
        /// </summary>
        BEFORE,
        /// <summary>
        /// 下一個
        /// </summary>
        NEXT
    }

    public BUTTON_TYPE m_ButtonType;
    public CSCollectBikiniControlScript m_CollectBikiniControlScript;
    /// <summary>
    /// Static, so the selected bikini is remembered across instances and album reopenings.
    /// </summary>
    static int m_BikiniTypeIndex = 0;

    void OnClick()
    {
        if (m_ButtonType == BUTTON_TYPE.BEFORE)
        {
            // Steps with wrap-around over indices 0 to 29, skipping entries not in the collection;
            // if none is collected this loop never ends.
            do
            {
                if (m_BikiniTypeIndex == 0)
                {
                    m_BikiniTypeIndex = 29;
                }
                else
                {
                    m_BikiniTypeIndex--;
                }
            } while (!CSPhotoAlbumDataScript.CheckPhotoInCollect((CSGlobalDefineScript.BIKINI_TYPE)m_BikiniTypeIndex));
        }
        else if (m_ButtonType == BUTTON_TYPE.NEXT)
        {
            do
            {
                if (m_BikiniTypeIndex == 29)
                {
                    m_BikiniTypeIndex = 0;
                }
                else
                {
                    m_BikiniTypeIndex++;
                }
            } while (!CSPhotoAlbumDataScript.CheckPhotoInCollect((CSGlobalDefineScript.BIKINI_TYPE)m_BikiniTypeIndex));
        }

        m_CollectBikiniControlScript.SwitchBikini((CSGlobalDefineScript.BIKINI_TYPE)m_BikiniTypeIndex);
    }
}
