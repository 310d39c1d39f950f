/*
 * CSBikiniSelectManagerScript fills this transform with a fixed 30 clones of m_BikiniSelectItem,
 * each placed at m_Offset times its index with unit scale. It then sizes the BoxCollider from that
 * count. CSBikiniSelectItemScript holds per-card attribute group objects and index numbers set in
 * the Inspector.
 */
using UnityEngine;

public class CSBikiniSelectItemScript : MonoBehaviour {
    public GameObject[] m_AttributeGroup; //屬性 group，陣列方便和 index 偵測
    /// <summary>
    /// Entries pair with m_AttributeGroup by index, so the two arrays are meant to have the same
    /// length.
    /// </summary>
    public int[] m_IndexNumber; //屬性數據值，可以由 Inspector 設定

    void Start() {
        if (m_IndexNumber.Length == 0 || m_AttributeGroup.Length == 0)
            return;
        if (m_IndexNumber.Length != m_AttributeGroup.Length)
            return;
    }
}


public class CSBikiniSelectManagerScript : MonoBehaviour {
    public GameObject m_BikiniSelectItem;
    public Vector3 m_Offset; //偏移量

    /// <summary> 初始化畫面物件 </summary>
    void Start() {
        int counter = 0;

        for (int i = 0; i < 30; ++i) {
            //生出被選物件
            GameObject itemGameObject = Instantiate(m_BikiniSelectItem, Vector3.zero, Quaternion.identity) as GameObject;
            //Set father
            itemGameObject.transform.parent = this.transform;
            //Set position
            itemGameObject.transform.localPosition = m_Offset * i;
            //Fix scale
            itemGameObject.transform.localScale = Vector3.one;

            // Ends at 30, the loop count, and feeds the collider size below.
            ++counter;
        }

        //Set collider
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        if (boxCollider) {
            // No Mathf.Abs is applied here. With m_Offset.x of 100 the width is 100*30*2 + 700 =
            // 6700.
            boxCollider.size = new Vector3( //Single + Padding
                                            m_Offset.x * (counter) * 2.0f + 700.0f,
                                            m_Offset.y * (counter) * 2.0f + 640.0f,
                                            0.0f
                                            );
        }
    }
}
