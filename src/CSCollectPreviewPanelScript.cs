using UnityEngine;
using System.IO;

/// <summary>
/// Preview opened over the collection panel, either of one album photo or of one swim ring; a
/// click on it closes it.
/// </summary>
public class CSCollectPreviewPanelScript : MonoBehaviour {

	/// <summary>
	/// 照片
	/// </summary>
	public UITexture m_Photo;

	/// <summary>
	/// 泳圈圖示
	/// </summary>
	public UISprite m_SwimringIcon;

	void PreviewPhoto(string path) {
		Texture2D tex2d = new Texture2D(2, 2);
		tex2d.LoadImage(File.ReadAllBytes(path));
		m_Photo.mainTexture = tex2d;
	}

	void PreviewSwimring(CSGlobalDefineScript.SWIMRING_TYPE type) {
		m_SwimringIcon.spriteName = CSDataBaseScript.instance.GetSwimringData(type).m_SwimringIconName;
	}

	void OnClick() {
		// The photo texture was made at runtime, so it is destroyed with the preview.
		if (m_Photo != null) {
			Destroy(m_Photo.mainTexture);
		}
		Destroy(gameObject);
	}
}
