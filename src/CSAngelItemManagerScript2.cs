/*
 * Builds a row of angel entries under this object, one per m_AngelDataArray element. Each entry's
 * photo and name sprites come from the angel database, and its name is coloured by whether it
 * matches CSSelectScript's selected angel. After the row is built, Start sizes this object's
 * BoxCollider from the length of the row. ShowAngelSelect and CloseAngelSelect recolour the name
 * of one angel type, and Reset recolours every entry against the current selection.
 */
using UnityEngine;

public class CSAngelItemManagerScript2 : MonoBehaviour
{
    [System.Serializable]
    public class CSAngelData
    {
        public CSGlobalDefineScript.ANGEL_TYPE m_AngelType;
    }

    public GameObject m_AngelItem;

    /// <summary>
    /// Array order sets the layout. Element i is placed at m_Offset * i, so with m_Offset (0, -120,
    /// 0) the third angel sits at local y -240.
    /// </summary>
    public CSAngelData[] m_AngelDataArray;
    public Vector3 m_Offset;

    public Color m_SelectColor = Color.white;
    public Color m_UnSelectColor = new Color(0.25f, 0.25f, 0.25f, 1f);

	// Use this for initialization
	void Start () 
    {
        
        int iCount = m_AngelDataArray.Length;

        for(int i = 0; i < iCount; i++)
        {
	        GameObject iobj = Instantiate(m_AngelItem, Vector3.zero, Quaternion.identity) as GameObject;

            CSAngelItemScript2 iitem = iobj.GetComponent<CSAngelItemScript2>();
            if (iitem)
            {
                // Angels missing from the database are skipped, and their entry object destroyed
                // instead of being parented and positioned below.
                CSDataBaseScript.CSAngelData data = CSDataBaseScript.instance.GetAngelData(m_AngelDataArray[i].m_AngelType);
                if (data == null)
                {
                    Destroy(iobj);
                    // A skipped angel still uses up its index, so the remaining entries keep their
                    // slots and leave a gap where it would have been.
                    continue;
                }

                iitem.m_AngelPhoto.spriteName = data.m_AngelIconName;

                // Only these three types get a name sprite here; any other type keeps the name
                // sprite from the m_AngelItem prefab.
                if (data.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01)
                {
                    iitem.m_AngelName.spriteName = "CLOUDYNAME";
                }
                else if (data.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02)
                {
                    iitem.m_AngelName.spriteName = "SUNNYNAME";
                }
                else if (data.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_03)
                {
                    iitem.m_AngelName.spriteName = "HEATNAME";
                }

                iitem.m_AngelType = data.m_AngelType;
                if (CSSelectScript.m_SelectAngel.m_AngelType == iitem.m_AngelType)
                {
                    iitem.m_AngelName.color = m_SelectColor;
                }
                else
                {
                    iitem.m_AngelName.color = m_UnSelectColor;
                }
            }

            // Entries without a CSAngelItemScript2 are still parented, placed and scaled; only the
            // database miss above discards an entry.
            iobj.transform.parent = transform;
            iobj.transform.localPosition = m_Offset * i;
            iobj.transform.localScale = Vector3.one;

            if (iitem)
            {
                // Sizes the photo to the width and height of its atlas sprite's inner rectangle,
                // so the icon shows at that size.
                iitem.m_AngelPhoto.transform.localScale = new Vector3(iitem.m_AngelPhoto.GetAtlasSprite().inner.width,
                                                                            iitem.m_AngelPhoto.GetAtlasSprite().inner.height,
                                                                            1f);
            }
        }

        BoxCollider boxCollider = GetComponent<BoxCollider>();
        if (boxCollider)
        {
            boxCollider.center = new Vector3(175f, 0f, 0f);
            // iCount counts every array element, skipped ones included. For example, three angels
            // with m_Offset (0, -120, 0) give size (400, 1320, 0): 0*3*2+400 and 120*3*2+600.
            boxCollider.size = new Vector3(Mathf.Abs(m_Offset.x) * iCount * 2f + 400f,
                                       Mathf.Abs(m_Offset.y) * iCount * 2f + 600f,
                                       0f);
        }
	}

    /// <summary>
    /// Finds child entries of the given type and sets their names to m_UnSelectColor; children
    /// lacking the item script or a name sprite are passed over.
    /// </summary>
    public void CloseAngelSelect(CSGlobalDefineScript.ANGEL_TYPE type)
    {
        foreach (Transform item in transform)
        {
            if (item == null)
            {
                continue;
            }

            CSAngelItemScript2 iitem = item.GetComponent<CSAngelItemScript2>();
            if (iitem && iitem.m_AngelName &&
                iitem.m_AngelType == type)
            {
                iitem.m_AngelName.color = m_UnSelectColor;
            }
        }
    }

    /// <summary>
    /// Mirror of CloseAngelSelect that applies m_SelectColor. Neither method touches other entries,
    /// so moving the highlight takes a CloseAngelSelect on the old type as well.
    /// </summary>
    public void ShowAngelSelect(CSGlobalDefineScript.ANGEL_TYPE type)
    {
        foreach (Transform item in transform)
        {
            if (item == null)
            {
                continue;
            }

            CSAngelItemScript2 iitem = item.GetComponent<CSAngelItemScript2>();
            if (iitem && iitem.m_AngelName &&
                iitem.m_AngelType == type)
            {
                iitem.m_AngelName.color = m_SelectColor;
            }
        }
    }

    /// <summary>
    /// Repeats Start's colouring for every child entry against CSSelectScript's current angel, and
    /// expects each entry's m_AngelName to be set.
    /// </summary>
    void Reset()
    {
        foreach (Transform item in transform)
        {
            CSAngelItemScript2 iitem = item.GetComponent<CSAngelItemScript2>();
            if (iitem)
            {
                if (CSSelectScript.m_SelectAngel.m_AngelType == iitem.m_AngelType)
                {
                    iitem.m_AngelName.color = m_SelectColor;
                }
                else
                {
                    iitem.m_AngelName.color = m_UnSelectColor;
                }
            }
        }
    }

}//End:Class
