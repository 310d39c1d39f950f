/*
 * Holds one shop card's parts: the photo sprite, bikini type, select and buy buttons, name and
 * price labels, and the tinted background. SetAttributeIndex saves an attribute value, truncated
 * to int, in m_AttributeValue by attribute type and passes the unrounded value to the
 * CSAttributeIndexScript2 on the matching m_AttributeGroup entry.
 */
using UnityEngine;

public class CSBikiniItemScript2 : MonoBehaviour {
    public GameObject[] m_AttributeGroup; //屬性 group，陣列方便和 index 偵測
    public UISprite m_BikiniPhoto;

    //商品類型，與商品屬性
    public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType;
    /// <summary>
    /// Indexed by (int)ATTRIBUTE_TYPE and sized to ATTRIBUTE_TYPE.MAX.
    /// </summary>
    public int[] m_AttributeValue; //資料是需要存一份的 //為什麼是沒用使用者定義的，而是用陣列呢 XD???? 蛤~~~XDD

    public GameObject m_SelectButton;
    public GameObject m_BuyButton;

    public UILabel m_ItemName;
    public UILabel m_Price;
    public UISprite m_Background;

    void Start() {
        // Start runs after the first frame begins, while CSBikiniItemManagerScript2 calls
        // SetAttributeIndex right after Instantiate, so SetAttributeIndex performs the same
        // allocation itself.
        if (m_AttributeValue == null)
            m_AttributeValue = new int[(int)CSGlobalDefineScript.ATTRIBUTE_TYPE.MAX];
    }

    /// <summary> 設定屬性條的 index (也就是設定 motan 的數值) </summary>
    /// <param name="type">指定屬性 Enum</param>
    /// <param name="val">要秀出來的數值</param>
    public void SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE type, float val) {
        //沒有設定 則略過
        if (m_AttributeGroup.Length == 0)
            return;

        if (m_AttributeValue == null)
            m_AttributeValue = new int[(int)CSGlobalDefineScript.ATTRIBUTE_TYPE.MAX];

        // The cast drops the fraction, so 3.7 is stored as 3, while indexScript gets the full 3.7.
        m_AttributeValue[(int)type] = (int)val;

        // m_AttributeGroup must have an entry at (int)type, because the non-empty check above does
        // not guarantee this index exists.
        CSAttributeIndexScript2 indexScript = m_AttributeGroup[(int)type].GetComponent<CSAttributeIndexScript2>();
        if (indexScript)
            indexScript.SetIndexNumber(type, val);
    }
}
