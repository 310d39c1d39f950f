using UnityEngine;

public class CSBikiniItemScript : MonoBehaviour {
    public GameObject[] m_AttributeGroup; //屬性 group，陣列方便和 index 偵測
    public UISprite m_BikiniPhoto;

    //商品類型，與商品屬性
    public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType;
    /// <summary>
    /// Four slots, indexed by (int)ATTRIBUTE_TYPE.
    /// </summary>
    public int[] m_AttributeValue; //資料是需要存一份的 //為什麼是沒用使用者定義的，而是用陣列呢 XD???? 蛤~~~XDD

    public GameObject m_SelectText;
    void Awake() {
        // Awake runs on Instantiate, before the manager calls SetAttributeIndex on the new clone.
        m_AttributeValue = new int[(int)CSGlobalDefineScript.ATTRIBUTE_TYPE.MAX];
    }

    /// <summary> 設定屬性條的 index (也就是設定 motan 的數值) </summary>
    /// <param name="type">指定屬性 Enum</param>
    /// <param name="number">要秀出來的數值</param>
    public void SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE type, int number) {
        //沒有設定 則略過
        if (m_AttributeGroup.Length == 0)
            return;
        // Returns early when no groups are set, so the value is not stored either.
        m_AttributeValue[(int)type] = number;
    }
}
