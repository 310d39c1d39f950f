/*
 * Steps a shared bikini index backwards or forwards when a "before" or "next" button is clicked.
 * It then asks the collection page to show the bikini at that index.
 */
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
    /// Static, so every before and next button shares one position, and the last selection persists
    /// while the class is loaded.
    /// </summary>
    public static int m_BikiniTypeIndex = 0;

    void OnClick()
    {
        if (m_ButtonType == BUTTON_TYPE.BEFORE)
        {
            // Steps with wrap-around over indices 0 to 29, skipping entries not in the collection;
            // after one full round with none collected it stops where it started.
            int steps = 0;
            do
            {
                // Wraps around, so stepping back from 0 lands on 29.
                if (m_BikiniTypeIndex == 0)
                {
                    m_BikiniTypeIndex = 29;
                }
                else
                {
                    m_BikiniTypeIndex--;
                }
            } while (!CSPhotoAlbumDataScript.CheckPhotoInCollect((CSGlobalDefineScript.BIKINI_TYPE)m_BikiniTypeIndex) && ++steps < 30);
        }
        else if (m_ButtonType == BUTTON_TYPE.NEXT)
        {
            int steps = 0;
            do
            {
                // Wraps around, so stepping forward from 29 lands on 0.
                if (m_BikiniTypeIndex == 29)
                {
                    m_BikiniTypeIndex = 0;
                }
                else
                {
                    m_BikiniTypeIndex++;
                }
            } while (!CSPhotoAlbumDataScript.CheckPhotoInCollect((CSGlobalDefineScript.BIKINI_TYPE)m_BikiniTypeIndex) && ++steps < 30);
        }

        // The index is cast straight to the bikini enum, so enum values 0 to 29 must line up with
        // these indices.
        m_CollectBikiniControlScript.SwitchBikini((CSGlobalDefineScript.BIKINI_TYPE)m_BikiniTypeIndex);
    }
}
