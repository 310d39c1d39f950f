/*
 * Shows one photo slot on the bikini collection page. InitialPhoto looks up the small image for a
 * bikini and photo number. If no image path comes back, the slot is locked. Otherwise it shows a
 * rank badge and loads the image file into a fresh texture that replaces the previous one.
 * Clicking the slot opens a preview object under the UIAnchor-tagged object and passes it the
 * full-size image path. Only one preview is allowed at a time.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 收集比基尼 照片按鈕
/// </summary>
public class CSCollectBikiniPhotoButtonScript : MonoBehaviour {

    /// <summary>
    /// BG SPRITE
    /// </summary>
    public UISprite m_BG;

    /// <summary>
    /// 照片
    /// </summary>
    public UITexture m_Photo;

    /// <summary>
    /// 鎖定
    /// </summary>
    public GameObject m_Lock;

    /// <summary>
    /// 排名
    /// </summary>
    public UISprite m_Rank;

    /// <summary>
    /// 按鈕
    /// </summary>
    public UIButton m_Button;

    /// <summary>
    /// 預覽物件
    /// </summary>
    public GameObject m_PreView;

    /// <summary>
    /// 比基尼類型
    /// </summary>
    protected CSGlobalDefineScript.BIKINI_TYPE m_Bikini;

    /// <summary>
    /// 照片編號
    /// </summary>
    protected int m_Index;

    /// <summary>
    /// 初始化照片
    /// </summary>
    public void InitialPhoto(CSGlobalDefineScript.BIKINI_TYPE bikini,int index)
    {
        m_Bikini = bikini;
        m_Index = index;

        string path = CSPhotoAlbumDataScript.GetSmallImagePath(bikini, index);
        // A null or empty path means the photo has not been taken yet, so the slot locks and
        // cannot be clicked.
        if (string.IsNullOrEmpty(path))
        {
            m_Rank.gameObject.SetActive(false);
            m_Photo.gameObject.SetActive(false);
            m_BG.fillCenter = true;
            m_Lock.SetActive(true);
            m_Button.isEnabled = false;
        }
        else
        {
            m_Rank.gameObject.SetActive(true);
            CSGlobalDefineScript.PHOTORANK_TYPE rank = CSPhotoAlbumDataScript.GetImageRank(bikini, index);
            // Only three ranks have badges, and any other rank hides the badge.
            if (rank == CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT)
            {
                m_Rank.spriteName = "UIRank_1";
            }
            else if (rank == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
            {
                m_Rank.spriteName = "UIRank_2";
            }
            else if (rank == CSGlobalDefineScript.PHOTORANK_TYPE.GOOD)
            {
                m_Rank.spriteName = "UIRank_3";
            }
            else
            {
                m_Rank.gameObject.SetActive(false);
            }

            m_Photo.gameObject.SetActive(true);
            m_BG.fillCenter = false;
            m_Lock.SetActive(false);
            m_Button.isEnabled = true;

            // Reads the whole file synchronously on each call.
            byte[] bytes = File.ReadAllBytes(path);
            // LoadImage resizes the texture to the decoded image, so 160 by 100 is only the
            // starting size. The true flag requests mipmaps.
            Texture2D tex2d = new Texture2D(160, 100, TextureFormat.RGB565, true);
            tex2d.filterMode = FilterMode.Trilinear;
            tex2d.anisoLevel = 2;
            tex2d.LoadImage(bytes);

            // Each call creates a new Texture2D. The old texture is destroyed before the swap so
            // textures do not pile up as bikinis are switched. The object is hidden while the swap
            // happens.
            NGUITools.SetActive(m_Photo.gameObject, false);
            if (m_Photo.mainTexture != null)
            {
                DestroyImmediate(m_Photo.mainTexture, true);
            }
            m_Photo.mainTexture = tex2d;
            m_Photo.MarkAsChanged();
            NGUITools.SetActive(m_Photo.gameObject, true);
        }
    }

    /// <summary>
    /// 停用相片
    /// </summary>
    public void DisablePhoto()
    {
        // Called from the page's FadeOut, so photos disappear while the panels fade.
        m_Photo.gameObject.SetActive(false);
    }

    /// <summary>
    /// 當按鈕按下去的時候
    /// </summary>
    void OnClick()
    {
        GameObject anchor = GameObject.FindGameObjectWithTag("UIAnchor");
        // A preview panel already under the anchor blocks a second one.
        if (anchor.GetComponentInChildren<CSCollectPreviewPanelScript>() != null)
        {
            return;
        }

        GameObject preview = Instantiate(m_PreView, Vector3.zero, Quaternion.identity) as GameObject;
        preview.transform.parent = anchor.transform;
        preview.transform.localPosition = new Vector3(0.0f, 0.0f, -15.0f);
        preview.transform.localScale = Vector3.one;

        string path = CSPhotoAlbumDataScript.GetImagePath(m_Bikini, m_Index);
        // The preview receives the full image path, not the small one used in the slot.
        preview.SendMessage("PreviewPhoto", path, SendMessageOptions.DontRequireReceiver);
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
    }
}
