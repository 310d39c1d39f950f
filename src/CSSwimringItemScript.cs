using UnityEngine;

/// <summary>
/// List entry holding one swim ring's type and its four attribute values.
/// </summary>
public class CSSwimringItemScript : MonoBehaviour {

	//Attribute gourp list
	public GameObject[] m_AttributeGroup;
	
	//Select text
	public GameObject m_SelectText;

	//Swimring photo
	public UISprite m_SwimringPhoto;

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
	public void SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE type,int number){
		
		// Values are stored only when an attribute group is assigned, so without groups all four
		// stay 0.
		if(m_AttributeGroup.Length == 0)return;
		
		//Set number
		m_AttributeValue[(int)type] = number;
		
	}	
	
}
