/*
 * Builds a row of bikini cards and marks the one the player has currently chosen. Start clones
 * m_BikiniItem once per m_BikiniDataArray entry and fills each CSBikiniItemScript from the
 * CSDataBaseScript record for that type. It then parents the clones under this transform, spaced
 * by m_Offset, and sizes the BoxCollider to cover them. CloseBikiniSelect and ShowBikiniSelect
 * switch the "selected" text on the children whose type matches, and Show also bounces it in.
 * Reset sets every child's text again from CSSelectScript.m_SelectBikini.
 */
using UnityEngine;

using Holoville.HOTween;

public class CSBikiniItemManagerScript : MonoBehaviour {
    //Attribute
    public GameObject m_BikiniItem; //預設的陳列物件

    [System.Serializable]
    public class CSBikiniData
    {
        public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType; //比基尼類型
    }
    /// <summary>
    /// Array order sets layout: entry i is placed at m_Offset * i under this transform.
    /// </summary>
    public CSBikiniData[] m_BikiniDataArray; //用來 setting item

    public Vector3 m_Offset; //偏移量

    /// <summary> 初始化畫面物件 </summary>
    void Start() {
        // This is the full array length, including entries later dropped for missing data, so the
        // collider below is sized for every entry.
        int counter = m_BikiniDataArray.Length; //數量而已

        for (int i = 0; i < counter; ++i) {
            //生出被選物件
            GameObject itemGameObject = Instantiate(m_BikiniItem, Vector3.zero, Quaternion.identity) as GameObject;

            //依據比基尼類型，取得預設值
            CSBikiniItemScript composite = itemGameObject.GetComponent<CSBikiniItemScript>();
            // A prefab without CSBikiniItemScript is still parented and placed, but its card keeps
            // the prefab's defaults.
            if (composite) {
                CSDataBaseScript.CSBikiniData data = CSDataBaseScript.instance.GetBikiniData(m_BikiniDataArray[i].m_BikiniType);
                //沒有會 continue
                if (data == null) {
                    // The clone is destroyed, since the continue also skips the parent, position
                    // and scale steps below; its slot index i is left empty.
                    Destroy(itemGameObject);
                    continue;
                }

                //照片icon
                composite.m_BikiniPhoto.spriteName = data.m_BikiniIconName;
                // The type is taken from the database record, and it is the value that
                // CloseBikiniSelect, ShowBikiniSelect and Reset compare against.
                composite.m_BikiniType = data.m_BikiniType;
                //屬性
                composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.MOE, data.m_BikiniMoeValue);
                composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.SEXY, data.m_BikiniSexyValue);
                composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.ART, data.m_BikiniArtValue);
                composite.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.CREATIVE, data.m_BikiniCreativeValue);

                //目前選中的比基尼顯示選取文字
                bool isSelected = CSSelectScript.m_SelectBikini.m_BikiniType == composite.m_BikiniType;
                // When the scene starts, only the card whose type equals
                // CSSelectScript.m_SelectBikini shows its select text.
                composite.m_SelectText.SetActive(isSelected);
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
            // The size grows with twice the spread of items plus a fixed padding; with m_Offset.x
            // 100 (or -100) and 5 items, the width is 100*5*2 + 700 = 1700.
            boxCollider.size = new Vector3( //Single + Padding
                                            Mathf.Abs(m_Offset.x) * counter * 2.0f + 700.0f,
                                            Mathf.Abs(m_Offset.y) * counter * 2.0f + 500.0f,
                                            0.0f
                                            );
        }
    }

    /// <summary> 關閉，被選中的比基尼 </summary>
    /// <param name="type">被選中的比基尼類型</param>
    public void CloseBikiniSelect(CSGlobalDefineScript.BIKINI_TYPE type) {
        // Only children of the given type are switched off and all others stay as they were, so
        // changing the selection takes a Close for the old type and a Show for the new one.
        foreach (Transform child in this.transform) {
            //確定物件的存在
            if (child == null) continue;

            CSBikiniItemScript itemScript = child.GetComponent<CSBikiniItemScript>();
            if (itemScript && itemScript.m_SelectText && itemScript.m_BikiniType == type)
                itemScript.m_SelectText.SetActive(false);
        }
    }

    /// <summary> 顯示，被選中的比基尼 </summary>
    /// <param name="type">被選中的比基尼類型</param>
    public void ShowBikiniSelect(CSGlobalDefineScript.BIKINI_TYPE type) {
        foreach (Transform child in this.transform) {
            //確定物件的存在
            if (child == null) continue;

            CSBikiniItemScript itemScript = child.GetComponent<CSBikiniItemScript>();
            if (itemScript && itemScript.m_SelectText && itemScript.m_BikiniType == type) {
                // The scale below is set to the atlas sprite's inner size in pixels and is then
                // animated. For example, an inner rect of 120x40 gives a start scale of (120, 40,
                // 1) before CSCommonFunctionScript.ScaleUpToNormal runs with EaseOutBounce.
                itemScript.m_SelectText.SetActive(true);

                //依圖片原始大小放大顯示
                UISprite sprite = itemScript.m_SelectText.GetComponent<UISprite>();
                itemScript.m_SelectText.transform.localScale = new Vector3(
                    sprite.GetAtlasSprite().inner.width,
                    sprite.GetAtlasSprite().inner.height,
                    1.0f);
                CSCommonFunctionScript.ScaleUpToNormal(itemScript.m_SelectText.transform, 1.0f, 10.0f, EaseType.EaseOutBounce, null);
            }
        }
    }

    /// <summary> 初始子物件 </summary>
    void Reset() {
        // Besides Unity's editor Reset, a Reset message sent by CSPlayPrepareSwitchScript.Switch
        // can reach this method. Unlike Close and Show, it dereferences m_SelectText without
        // checking it.
        foreach (Transform child in this.transform) {
            CSBikiniItemScript itemScript = child.GetComponent<CSBikiniItemScript>();
            if (itemScript) {
                if (CSSelectScript.m_SelectBikini.m_BikiniType == itemScript.m_BikiniType)
                    itemScript.m_SelectText.SetActive(true);
                else
                    itemScript.m_SelectText.SetActive(false);
            }
        }
    }
}
