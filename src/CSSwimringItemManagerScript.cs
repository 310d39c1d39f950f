using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Builds one swim ring entry per array element in a row and shows the select text on the worn one.
/// </summary>
public class CSSwimringItemManagerScript : MonoBehaviour {

	//Swimring item object
	public GameObject m_SwimringItem;
	
	//Create offset
	public Vector3 m_Offset;
	
	//Swimring type
	[System.Serializable]
	public class CSSwimringData{
		public CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;
	}
	public CSSwimringData[] m_SwimringDataArray;

	//Use this for initialization
	void Start () {
	
		int count = m_SwimringDataArray.Length;
		
		for(int i = 0;i<count;i++){
			
			//Create swimring item
			GameObject item = Instantiate(m_SwimringItem,Vector3.zero,Quaternion.identity) as GameObject;
			
			//Get item script
			CSSwimringItemScript itemScript = item.GetComponent<CSSwimringItemScript>();
			
			//Save swimring values
			if(itemScript){
				
				CSDataBaseScript.CSSwimringData s = CSDataBaseScript.instance.GetSwimringData(m_SwimringDataArray[i].m_SwimringType);				
				// An unknown type's created item is destroyed, since continue skips the placement
				// below.
				if(s == null){ Destroy(item); continue; }
				
				itemScript.m_SwimringPhoto.spriteName = s.m_SwimringIconName;
				itemScript.m_SwimringType = s.m_SwimringType;
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.MOE, s.m_SwimringMoeValue);
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.SEXY, s.m_SwimringSexyValue);
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.ART, s.m_SwimringArtValue);
				itemScript.SetAttributeIndex(CSGlobalDefineScript.ATTRIBUTE_TYPE.CREATIVE, s.m_SwimringCreativeValue);

				//Check if this swimring has worn
				if(CSSelectScript.m_SelectSwimring.m_SwimringType == itemScript.m_SwimringType){
					itemScript.m_SelectText.SetActive(true);
				}
				else{
					itemScript.m_SelectText.SetActive(false);
				}
					
			}
			
			//Set item offset and scale
			item.transform.parent = transform;
			// Items are spaced evenly; with an offset x of 200, item 3 sits at x 600.
			item.transform.localPosition = m_Offset*i;	
			item.transform.localScale = Vector3.one;
			
		}
		
		//Set scroll bounds
		BoxCollider collider = GetComponent<BoxCollider>();
		if(collider){
			// Width is twice the total row length, height fixed at 450; with 5 items and offset x
			// 200 the size is 2000 by 450.
			collider.size = new Vector3(m_Offset.x*count*2.0f,450.0f,0.0f);
		}	
	
	}
	
	//Close swimring select
	public void CloseSwimringSelect(CSGlobalDefineScript.SWIMRING_TYPE  type){
	
		foreach(Transform child in transform){
			
			// Only the item whose type matches loses its text; other items keep theirs.
			if(child == null)continue;
			
			//Get swimring item script
			CSSwimringItemScript item = child.GetComponent<CSSwimringItemScript>();	
			
			//Hide this swimring's text
			if(item && item.m_SelectText && item.m_SwimringType == type){
				item.m_SelectText.SetActive(false);
			}		
			
		}
		
	}

	//Show swimring select
	public void ShowSwimringSelect(CSGlobalDefineScript.SWIMRING_TYPE  type){
	
		foreach(Transform child in transform){
			
			if(child == null)continue;
			
			//Get swimring item script
			CSSwimringItemScript item = child.GetComponent<CSSwimringItemScript>();	
			
			//Show this swimring's text
			if(item && item.m_SelectText && item.m_SwimringType == type){
				
				item.m_SelectText.SetActive(true);			
				UISprite sprite = item.m_SelectText.GetComponent<UISprite>();
				// Scale is set to the sprite's pixel size before the bounce, since an NGUI
				// sprite's size is its scale here.
				item.m_SelectText.transform.localScale = new Vector3(sprite.GetAtlasSprite().inner.width,sprite.GetAtlasSprite().inner.height,1);
				// Bounces the text up over 1 second, so re-showing it replays the pop.
				CSCommonFunctionScript.ScaleUpToNormal(item.m_SelectText.transform,1,10.0f,EaseType.EaseOutBounce,null);				
				
			}		
			
		}
		
	}

	//Call when scroll view reset
	void Reset(){
	
		// Unlike the show/close methods, this assumes every item has m_SelectText set.
		foreach(Transform child in transform){
		
			//Get swimring item script
			CSSwimringItemScript item = child.GetComponent<CSSwimringItemScript>();
			
			//Show this swimring's text
			if(item){
				if(CSSelectScript.m_SelectSwimring.m_SwimringType == item.m_SwimringType){	
					item.m_SelectText.SetActive(true);
				}
				else{			
					item.m_SelectText.SetActive(false);
				}	
			}
			
		}		
	
	}
	
}
