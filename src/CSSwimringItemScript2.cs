using UnityEngine;

/// <summary>
/// Variant entry whose attribute setter also drives a per-attribute display.
/// </summary>
public class CSSwimringItemScript2 : MonoBehaviour {

	//Attribute gourp list
	public GameObject[] m_AttributeGroup;

	//Select button
	public GameObject m_SelectButton;

	//Buy button
	public GameObject m_BuyButton;

	//Swimring name
	public UILabel m_ItemName;
	
	//Swimring price
	public UILabel m_Price;

	//Swimring photo
	public UISprite m_SwimringPhoto;

	//Background color
	public UISprite m_Background;

	//Swimring type
	public CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;
	
	//Attribute value (more value)
	public int[] m_AttributeValue;

	// Use this for initialization
	void Awake () {
		
		//Create init attribute value list
		m_AttributeValue = new int[(int)CSGlobalDefineScript.ATTRIBUTE_TYPE.MAX];
		
	}
	
	//Set attribute index
	public void SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE type,float val){
		
		if(m_AttributeGroup.Length == 0)return;
		
		//Set number
		m_AttributeValue[(int)type] = (int)val;
		
		//Set level bar length
		CSAttributeIndexScript2 attribute = m_AttributeGroup[(int)type].GetComponent<CSAttributeIndexScript2>();
		if(attribute){
			attribute.SetIndexNumber(type,val);
		}
		
	}	
	
}
