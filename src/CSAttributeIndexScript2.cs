/*
 * Adds one attribute bar by instantiating the m_AtrributeIndexBar prefab under this object. It
 * picks the bar's foreground sprite by attribute type and puts the value on the bar's UISlider.
 */
using UnityEngine;

public class CSAttributeIndexScript2 : MonoBehaviour
{
    public GameObject m_AtrributeIndexBar;

    public void SetIndexNumber(CSGlobalDefineScript.ATTRIBUTE_TYPE att, float val)
    {
        // An attribute outside the four handled ones leaves the sprite name empty.
        string spritename = string.Empty;
        if (att == CSGlobalDefineScript.ATTRIBUTE_TYPE.ART)
        {
            spritename = "UIARTBAR";
        }
        else if (att == CSGlobalDefineScript.ATTRIBUTE_TYPE.CREATIVE)
        {
            spritename = "UICREATIVEBAR";
        }
        else if (att == CSGlobalDefineScript.ATTRIBUTE_TYPE.MOE)
        {
            spritename = "UIMOEBAR";
        }
        else if (att == CSGlobalDefineScript.ATTRIBUTE_TYPE.SEXY)
        {
            spritename = "UISEXYBAR";
        }

		
        // Each call creates a new bar at the same local position (30, 0, 0); nothing here removes
        // bars made by earlier calls.
        GameObject iobj = Instantiate(m_AtrributeIndexBar, Vector3.zero, Quaternion.identity) as GameObject;

        iobj.transform.parent = transform;
        iobj.transform.localPosition = new Vector3(30f, 0f, 0f);
        iobj.transform.localScale = Vector3.one;

        // The sprite is taken from the bar's Foreground child, and the value goes on the UISlider
        // on the bar itself.
        UISprite isprite = CSCommonFunctionScript.GetChildByEquals(iobj.transform, "Foreground").GetComponent<UISprite>();
        if (isprite != null)
        {
            isprite.spriteName = spritename;
        }

        UISlider islider = iobj.GetComponent<UISlider>();
        if (islider != null)
        {
            islider.sliderValue = val;
        }
    }
}//End:Class
