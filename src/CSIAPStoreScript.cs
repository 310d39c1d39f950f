/*
 * Builds a scrollable in-app-purchase list when the object starts. It destroys any existing item
 * children, then creates one item per product in a range of IAP_PRODUCT values chosen by
 * m_IAPType. It can also add a free-coins entry after the products. Each entry sits at m_firstPos
 * plus m_Offset times its slot. Finally it grows the box collider to cover the entries and resets
 * the draggable panel's vertical clip.
 */
using UnityEngine;

public class CSIAPStoreScript : MonoBehaviour {

	public enum IAP_TYPE {
		CHILDHOOD_COIN,
		GAME_COIN
	};

	public IAP_TYPE m_IAPType;
	public GameObject m_Item;
	public GameObject m_GetFreeCoins;

	public Vector3 m_firstPos;
	public Vector3 m_Offset;

	public UIDraggablePanel m_draggabledPanel;


	void Start () {
		Initial ();
	}

	public void Initial() {

		// Clearing the old items first lets Initial run again without duplicating the list;
		// Unity's Destroy only takes effect at the end of the frame.
		CSIAPStoreItemScript[] inScripts = this.transform.GetComponentsInChildren<CSIAPStoreItemScript>();
		foreach(CSIAPStoreItemScript inScript in inScripts)
		{
			Destroy(inScript.gameObject);
		}

		int index_start=0, index_end=0;
		if (m_IAPType == IAP_TYPE.CHILDHOOD_COIN) {
			index_start = (int)IAP_PRODUCT.CHILDHOOD_COIN_1;
			index_end   = (int)IAP_PRODUCT.CHILDHOOD_COIN_5;
		} else {
			index_start = (int)IAP_PRODUCT.GAME_COIN_1;
			index_end   = (int)IAP_PRODUCT.GAME_COIN_5;
		}
		// The range is inclusive and assumes the _1 to _5 values are consecutive; a start of 0 and
		// an end of 4 gives 5 items.
		int itemCount = index_end - index_start + 1;

		for(int i=0; i<itemCount; ++i)
		{
			IAP_PRODUCT iap_product = (IAP_PRODUCT)(i+index_start);

			string price = CSIAP.GetProductPrice(iap_product);
			string descript = CSIAP.GetProductDescript(iap_product);

			GameObject itemObj = Instantiate(m_Item, Vector3.zero, Quaternion.identity) as GameObject;
			CSIAPStoreItemScript itemScript = itemObj.GetComponent<CSIAPStoreItemScript>();

			itemScript.InitialItem(iap_product, descript, price);
			itemObj.transform.parent = this.transform;
			// Slot i is offset linearly, so for i = 2 the item sits at m_firstPos + 2 * m_Offset.
			itemObj.transform.localPosition=m_firstPos + (m_Offset*i);
			itemObj.transform.localScale=Vector3.one;
		}

		if( m_GetFreeCoins != null )
		{
			GameObject itemObj = Instantiate(m_GetFreeCoins, Vector3.zero, Quaternion.identity) as GameObject;
			CSIAPGetFreeCoinsScript getFreeCoins = itemObj.GetComponent<CSIAPGetFreeCoinsScript>();

			getFreeCoins.InitialItem();
			itemObj.transform.parent = this.transform;
			// The free-coins entry takes the slot right after the last product; itemCount is then
			// raised so the collider sizing counts it.
			itemObj.transform.localPosition = m_firstPos + (m_Offset*itemCount);
			itemObj.transform.localScale = Vector3.one;
			itemCount++;
		}

		BoxCollider boxCollider = GetComponent<BoxCollider>();
		if(boxCollider)
		{
			// With an m_Offset.y of -150 and 6 entries, the height is 150 * 6 * 2 + 600 = 2400;
			// Abs keeps negative offsets from shrinking the collider.
			boxCollider.size = new Vector3
				(Mathf.Abs(m_Offset.x)*(itemCount)*2 + 700.0f,
				 Mathf.Abs(m_Offset.y)*(itemCount)*2 + 600.0f,
				 0.0f);
		}

		//set the up/down boundary of the UIDraggablePanel
		UIPanel panel = m_draggabledPanel.panel;
		panel.transform.localPosition = new Vector3 (panel.transform.localPosition.x, -400.0f, panel.transform.localPosition.z);
		panel.clipRange = new Vector4 (0.0f,
		                               400.0f,
		                               panel.clipRange.z,
		                               panel.clipRange.w);

		// This runs after the position and clip change so the content is pulled back inside the
		// new bounds.
		m_draggabledPanel.RestrictWithinBounds (false);
	}
}
