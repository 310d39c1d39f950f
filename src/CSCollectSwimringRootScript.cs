/*
 * Builds a grid of swimring entries, one for each record in the swimring data array. The first
 * entry reuses the existing child 0 and its position. Every later entry is cloned from m_Item and
 * placed four per row, offset from that first position. Disable removes every child except the
 * first.
 */
using UnityEngine;

/// <summary>
/// 特泳圈收集相簿
/// </summary>
public class CSCollectSwimringRootScript : MonoBehaviour {

    /// <summary>
    /// 需要實體化的GameObject
    /// </summary>
    public GameObject m_Item;

    /// <summary>
    /// 位置偏距量
    /// </summary>
    public Vector3 m_Offset;

    void Start()
    {
        Initial();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Initial()
    {
        int count = CSDataBaseScript.instance.m_SwimringDataArray.Length;
        Vector3 initial = Vector3.zero;
        for (int i = 0; i < count; i++)
        {
            CSDataBaseScript.CSSwimringData data = CSDataBaseScript.instance.m_SwimringDataArray[i];
            if (i == 0)
            {
                // Entry 0 keeps its own scene placement and scale, and that position is the grid
                // origin.
                Transform child = transform.GetChild(i);
                initial = child.localPosition;
                CSCollectSwimringScript collect = child.GetComponent<CSCollectSwimringScript>();
                collect.Enable(data);
            }
            else
            {
                GameObject item = Instantiate(m_Item, Vector3.zero, Quaternion.identity) as GameObject;
                CSCollectSwimringScript collect = item.GetComponent<CSCollectSwimringScript>();
                collect.Enable(data);

                item.transform.parent = this.transform;
                // For example, with i = 5 the column is 1 and the row is 1, so the entry sits one
                // x offset and one y offset from the origin.
                int column = i % 4;
                int row = i / 4;
                item.transform.localPosition = initial + new Vector3(m_Offset.x * column, m_Offset.y * row, 0.0f);
                // Only cloned entries get scale 1.2. Child 0 keeps its existing scale.
                item.transform.localScale = Vector3.one * 1.2f;
            }
        }
    }


    /// <summary>
    /// 當 PANEL 具件關閉的時候
    /// </summary>
    private void Disable()
    {
        int count = transform.childCount;
        // Destroy takes effect at the end of the frame, so GetChild indices stay valid for the
        // whole loop.
        for (int i = 0; i < count; i++)
        {
            if (i == 0) { continue; }
            Transform child = transform.GetChild(i);
            Destroy(child.gameObject);
        }
    }

}
