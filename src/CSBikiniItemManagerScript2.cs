/*
 * Variant of the bikini row that shows the selection by tinting each card's m_Background instead
 * of a text object. Start clones one CSBikiniItemScript2 card per m_BikiniDataArray entry, fills
 * it from CSDataBaseScript, lays the cards out along m_Offset and sizes an offset BoxCollider. On
 * the first Update only, every background is set to m_UnSelectColor, buy buttons are hidden and
 * the current CSSelectScript choice is painted with m_SelectColor. CloseBikiniSelect,
 * ShowBikiniSelect and Reset then repaint backgrounds by bikini type.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSBikiniItemManagerScript2 : MonoBehaviour {
    //Attribute
    public GameObject m_BikiniItem; //預設的邊安陳列物件

    [System.Serializable]
    public class CSBikiniData
    {
        public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType; //比基尼類型
    }
    public CSBikiniData[] m_BikiniDataArray; //用來 setting item

    public Vector3 m_Offset; //偏移量

    /// <summary>
    /// Both tints use alpha 0.5. All background painting in this class uses only these two colors.
    /// </summary>
    public Color m_UnSelectColor = new Color(1.0f, 1.0f, 1.0f, 0.5f); //比基尼Item未被選中時，勾畫出來的顏色
    public Color m_SelectColor = new Color(1.0f, 0.0f, 0.0f, 0.5f); //比基尼Item被選中時，勾畫出來的顏色

    //Procedure
    //Private
    protected bool m_IsFirstUpdate = true;
    /// <summary> 初始化畫面物件 </summary>
    void Start() {
        // Includes entries skipped for missing data, so the collider size counts them too.
        int counter = m_BikiniDataArray.Length; //數量而已

        //Initial bikini data
        for (int i = 0; i < counter; ++i) {
            //生出被選物件
            GameObject itemGameObject = Instantiate(m_BikiniItem, Vector3.zero, Quaternion.identity) as GameObject;

            //依據比基尼類型，取得預設值
            CSBikiniItemScript2 composite = itemGameObject.GetComponent<CSBikiniItemScript2>();
            if (composite) {
                CSDataBaseScript.CSBikiniData data = CSDataBaseScript.instance.GetBikiniData(m_BikiniDataArray[i].m_BikiniType);
                //沒有會 continue
                {
                    if (data == null) {
                        // This skips the parent, position and scale steps, so the clone stays
                        // where Instantiate put it, at the world origin with no parent, and
                        // ShowBikiniSelect and the other loops over this transform's children
                        // never see it.
                        continue;
                    }

                    //Set attrivute
                    //照片icon
                    composite.m_BikiniPhoto.spriteName = data.m_BikiniIconName;
                    //item 旁 小meu後
                    composite.m_BikiniType = data.m_BikiniType;
                    //屬性：MOE
                    composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.MOE, data.m_BikiniMoeValue);
                    //屬性：SEXY
                    composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.SEXY, data.m_BikiniSexyValue);
                    //屬性：ART
                    composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.ART, data.m_BikiniArtValue);
                    //屬性：CREATIVE
                    composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.CREATIVE, data.m_BikiniCreativeValue);
                }
            }

            //Set father
            itemGameObject.transform.parent = this.transform;
            //Set position
            itemGameObject.transform.localPosition = m_Offset * i;
            //Fix scale
            itemGameObject.transform.localScale = Vector3.one;
        }

        //Set collider
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        if (boxCollider) {
            // The center moves 175 units left on x. The width padding is 400 against 500 on
            // height, so with m_Offset.x of 100 and 5 items the box is 100*5*2 + 400 = 1400 wide.
            boxCollider.center = new Vector3(-175.0f, 0.0f, 0.0f);
            boxCollider.size = new Vector3( //Single + Padding
                                            Mathf.Abs(m_Offset.x) * counter * 2.0f + 400.0f,
                                            Mathf.Abs(m_Offset.y) * counter * 2.0f + 500.0f,
                                            0.0f
                                            );
        }
    }

    /// <summary> 更新畫面物件 </summary>
    void Update() {
        // The work is deferred to the first Update, so the cards that Start created are already
        // children when this loop runs.
        if (m_IsFirstUpdate) {
            foreach (Transform child in this.transform) {
                //確定物件的存在
                if (child == null) continue;

                CSBikiniItemScript2 composite = child.GetComponent<CSBikiniItemScript2>();
                // Every card is first reset to the unselected tint, so the single ShowBikiniSelect
                // call below leaves exactly the chosen type highlighted.
                if (composite && composite.m_Background)
                    composite.m_Background.color = m_UnSelectColor;

                if (composite && composite.m_BuyButton)
                    composite.m_BuyButton.SetActive(false); //Fix UIButtonOnDrag
            }

            // This must run after the loop above, or the reset would paint over the highlight.
            ShowBikiniSelect(CSSelectScript.m_SelectBikini.m_BikiniType);
            m_IsFirstUpdate = false;
        }
    }

    /// <summary>
    /// 關閉，被選中的比基尼 By CSBikiniSelectManagerScript
    /// </summary>
    /// <param name="type">被選中的比基尼類型 By FNFBikiniButton </param>
    public void CloseBikiniSelect(CSGlobalDefineScript.BIKINI_TYPE type) {
        //Initial
        foreach (Transform child in this.transform) {
            //確定物件的存在
            if (child == null) continue;

            CSBikiniItemScript2 itemScript = child.GetComponent<CSBikiniItemScript2>();
            // Only the given type is repainted, and other cards keep their current tint.
            if (itemScript && itemScript.m_Background && itemScript.m_BikiniType == type)
                itemScript.m_Background.color = m_UnSelectColor;
        }
    }

    /// <summary>
    /// 顯示，被選中的比基尼 By CSBikiniSelectManagerScript
    /// </summary>
    /// <param name="type">被選中的比基尼類型 By FNFBikiniButton </param>
    public void ShowBikiniSelect(CSGlobalDefineScript.BIKINI_TYPE type) {
        //Initial
        foreach (Transform child in this.transform) {
            //確定物件的存在
            if (child == null) continue;

            CSBikiniItemScript2 itemScript = child.GetComponent<CSBikiniItemScript2>();
            // More than one card can match if the data array lists the same type twice, and then
            // each is tinted.
            if (itemScript && itemScript.m_Background && itemScript.m_BikiniType == type)
                itemScript.m_Background.color = m_SelectColor;
        }
    }

    /// <summary> 初始子物件 </summary>
    void Reset() {
        // Brings the cards to the same state as the first Update: each tint is set from
        // CSSelectScript.m_SelectBikini and each buy button is hidden. Here m_Background is used
        // without a null check.
        foreach (Transform child in this.transform) {
            CSBikiniItemScript2 itemScript = child.GetComponent<CSBikiniItemScript2>();
            if (itemScript) {
                //Fix Select check
                if (CSSelectScript.m_SelectBikini.m_BikiniType == itemScript.m_BikiniType)
                    itemScript.m_Background.color = m_SelectColor;
                else
                    itemScript.m_Background.color = m_UnSelectColor;

                if (itemScript.m_BuyButton)
                    itemScript.m_BuyButton.SetActive(false);
            }
        }
    }
}
