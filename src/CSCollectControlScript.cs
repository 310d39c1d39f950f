using UnityEngine;

/// <summary>
/// Root of the collection panel (COLLECT_PANEL), beside the CSCollectBikiniControlScript that fades
/// it: opens the album on the first bikini with photos and gives the screen back to preMenu when
/// the panel fades out.
/// </summary>
public class CSCollectControlScript : MonoBehaviour {

	public static CSCollectControlScript instance;

	/// <summary>
	/// 比基尼相簿頁面
	/// </summary>
	public CSCollectBikiniControlScript m_CollectBikiniControlScript;

	public GameObject preMenu { set; get; }

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		instance = null;
	}

	void FadeIn() {
		if (preMenu != null) {
			preMenu.SendMessage("FadeOut");
		}

		// The album opens on the page that its paging counts from: the bikini shown last when it has
		// photos, else the first bikini with photos. With no photo taken yet it opens on the first
		// bikini, with every slot locked.
		CSGlobalDefineScript.BIKINI_TYPE bikini = (CSGlobalDefineScript.BIKINI_TYPE)CSCollectBikiniAngelSelectScript.m_BikiniTypeIndex;
		if (!CSPhotoAlbumDataScript.CheckPhotoInCollect(bikini)) {
			foreach (CSDataBaseScript.CSBikiniData data in CSDataBaseScript.instance.m_BikiniDataArray) {
				if (CSPhotoAlbumDataScript.CheckPhotoInCollect(data.m_BikiniType)) {
					bikini = data.m_BikiniType;
					break;
				}
			}
		}
		CSCollectBikiniAngelSelectScript.m_BikiniTypeIndex = (int)bikini;
		m_CollectBikiniControlScript.SwitchBikini(bikini);
	}

	void FadeOut() {
		if (preMenu != null) {
			preMenu.SendMessage("FadeIn");
			preMenu = null;
		}
	}
}
