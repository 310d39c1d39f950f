using UnityEngine;

/// <summary>
/// Colour-highlight variant of the swim ring list, which also hides every buy button.
/// </summary>
public class CSSwimringItemManagerScript2 : MonoBehaviour {
	
	//Swimring item object
	public GameObject m_SwimringItem;
	
	//Create offset
	public Vector3 m_Offset;
	
	//Select color
	public Color m_UnSelectColor = new Color(1,1,1,0.5f);
	public Color m_SelectColor = new Color(1,0,0,0.5f);

	//Swimring type
	[System.Serializable]
	public class CSSwimringData{
		public CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;
	}
	public CSSwimringData[] m_SwimringDataArray;
	
	//This is first update
	protected bool m_IsFirstUpdate = true;	

	//Use this for initialization
	void Start () {
	
		int count = m_SwimringDataArray.Length;
		
		for(int i = 0;i<count;i++){
			
			//Create swimring item
			GameObject item = Instantiate(m_SwimringItem,Vector3.zero,Quaternion.identity) as GameObject;
			
			//Get item script
			CSSwimringItemScript2 itemScript = item.GetComponent<CSSwimringItemScript2>();
			
			//Save swimring values
			if(itemScript){
				
				CSDataBaseScript.CSSwimringData s = CSDataBaseScript.instance.GetSwimringData(m_SwimringDataArray[i].m_SwimringType);				
				if(s == null){ Destroy(item); continue; }
				
				itemScript.m_SwimringPhoto.spriteName = s.m_SwimringIconName;
				itemScript.m_SwimringType = s.m_SwimringType;
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.MOE, s.m_SwimringMoeValue);
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.SEXY, s.m_SwimringSexyValue);
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.ART, s.m_SwimringArtValue);
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.CREATIVE, s.m_SwimringCreativeValue);
				
				//Check if this swimring has worn
				if(CSSelectScript.m_SelectSwimring.m_SwimringType == itemScript.m_SwimringType){
					itemScript.m_Background.color = m_SelectColor;
				}
				else{
					itemScript.m_Background.color = m_UnSelectColor;
				}					
				
			}
			
			//Set item offset and scale
			item.transform.parent = transform;
			item.transform.localPosition = m_Offset*i;	
			item.transform.localScale = Vector3.one;		
			
		}		

		//Set scroll bounds
		BoxCollider collider = GetComponent<BoxCollider>();
		if(collider){
			collider.center = new Vector3(-175.0f,0.0f,0.0f);
			// Bounds grow with both offset axes plus padding, centred 175 to the left; 6 items at
			// offset (150,0) give 2200 by 500.
			collider.size = new Vector3(Mathf.Abs(m_Offset.x)*count*2.0f + 400.0f,Mathf.Abs(m_Offset.y)*count*2.0f + 500.0f,0.0f);
		}	
	
	}
	
	//Update
	void Update () {
	
		// Runs once on the first frame, after every item's Start, so these colours override any
		// set by the items themselves.
		if(m_IsFirstUpdate){
		
			foreach(Transform child in transform){
				
				if(child == null)continue;
				
				//Get swimring item script
				CSSwimringItemScript2 item = child.GetComponent<CSSwimringItemScript2>();	
				
				//Reset this swimring's background color
				if(item && item.m_Background){
					item.m_Background.color = m_UnSelectColor;
				}	
				
				//Initial buy button
				if(item && item.m_BuyButton){
					item.m_BuyButton.SetActive(false);
				}
				
			}
			
			// Only the worn ring is recoloured after all rings were reset to the unselected
			// colour.
			ShowSwimringSelect(CSSelectScript.m_SelectSwimring.m_SwimringType);	
			
			m_IsFirstUpdate = false;		
			
		}
	
	}
	
	//Close swimring select
	public void CloseSwimringSelect(CSGlobalDefineScript.SWIMRING_TYPE  type){
	
		foreach(Transform child in transform){
			
			if(child == null)continue;
			
			//Get swimring item script
			CSSwimringItemScript2 item = child.GetComponent<CSSwimringItemScript2>();	
			
			//Set this swimring's unselect color
			if(item && item.m_Background && item.m_SwimringType == type){
				// Only the given type is reset; a ring with another type keeps its colour.
				item.m_Background.color = m_UnSelectColor;
			}		
			
		}
		
	}

	//Show swimring select
	public void ShowSwimringSelect(CSGlobalDefineScript.SWIMRING_TYPE  type){
	
		foreach(Transform child in transform){
			
			if(child == null)continue;
			
			//Get swimring item script
			CSSwimringItemScript2 item = child.GetComponent<CSSwimringItemScript2>();	
			
			//Set this swimring's select color
			if(item && item.m_Background && item.m_SwimringType == type){
				item.m_Background.color = m_SelectColor;	
			}		
			
		}
		
	}

	//Call when scroll view reset
	void Reset(){
	
		foreach(Transform child in transform){
		
			//Get swimring item script
			CSSwimringItemScript2 item = child.GetComponent<CSSwimringItemScript2>();
			
			//Set this swimring's background color
			if(item){
				
				// Recomputes the highlight from the worn ring, so colours left by show/close calls
				// are discarded.
				if(CSSelectScript.m_SelectSwimring.m_SwimringType == item.m_SwimringType){	
					item.m_Background.color = m_SelectColor;
				}
				else{	
					item.m_Background.color = m_UnSelectColor;
				}	
				
				if(item.m_BuyButton){
					item.m_BuyButton.SetActive(false);
				}
					
			}
			
		}		
	
	}
	
}
