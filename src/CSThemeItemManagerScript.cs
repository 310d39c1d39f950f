/*
 * Builds one theme entry per scene type listed in m_ScenePhotoDataArray and lays them out m_Offset
 * apart under this object. Each entry gets its name and icon from the database. It is unlocked
 * only if the save data marks it as bought, and it is highlighted in yellow only for the selected
 * scene. OnEnable repeats the unlock and highlight refresh on existing children, so buys or
 * selection changes made while the panel was hidden show up when it is enabled again. Both passes
 * read the UIDraggablePanel from this object's parent, so a parent with that component must exist.
 */
using UnityEngine;

public class CSThemeItemManagerScript : MonoBehaviour {

	//Theme item object
	public GameObject m_ThemeItem;

	//Create offset
	public Vector3 m_Offset;

	//Scene photo data
	[System.Serializable]
	public class CSSceneData{
		public CSGlobalDefineScript.SCENE_TYPE m_SceneType;
	}
	public CSSceneData[] m_ScenePhotoDataArray;

	// Use this for initialization
	void Start () {
	
		int count = m_ScenePhotoDataArray.Length;

		for(int i = 0;i<count;i++){
		
			//Create theme item
			GameObject item = Instantiate(m_ThemeItem,Vector3.zero,Quaternion.identity) as GameObject;			

			//Get theme script
			CSThemeItemScript themeItemScript = item.GetComponent<CSThemeItemScript>();
			
			//Save scene values
			if(themeItemScript){
				
				CSDataBaseScript.CSSceneData s = CSDataBaseScript.instance.GetSceneData(m_ScenePhotoDataArray[i].m_SceneType);
				// A scene type the database doesn't know skips the rest of this pass, including
				// the parenting and placement below.
				if(s == null)continue;
				
				themeItemScript.m_SceneName.text = s.m_SceneNameCHT;
				themeItemScript.m_ScenePhoto.spriteName = s.m_SceneIconName;					
				CSThemeSelectScript themeSelectScript = themeItemScript.m_ScenePhoto.GetComponent<CSThemeSelectScript>();				
				// The type is written both to the photo's click script, which sends it on tap, and
				// to the item, which OnEnable and CSThemeSelectScript read later.
				themeSelectScript.m_SceneType = m_ScenePhotoDataArray[i].m_SceneType;				
				themeItemScript.SceneType = m_ScenePhotoDataArray[i].m_SceneType;
				// Handed to each item so it can reach the scroll panel that contains it.
				themeItemScript.m_DraggablePanel = transform.parent.gameObject.GetComponent<UIDraggablePanel>();				
				
				//Check if this scene has bought
				if(CSSaveDataScript.m_ThemeSceneSaveData[(int)m_ScenePhotoDataArray[i].m_SceneType].m_IsBuy){
					themeItemScript.m_Locked.SetActive(false);
					UIButton uiButton = themeItemScript.m_ScenePhoto.GetComponent<UIButton>();
					uiButton.isEnabled = true;
				}else{
					themeItemScript.m_Locked.SetActive(true);
					UIButton uiButton = themeItemScript.m_ScenePhoto.GetComponent<UIButton>();
					uiButton.isEnabled = false;
				}				
				
				//Check select scene
				if(CSSelectScript.m_SelectScene.m_SceneType == m_ScenePhotoDataArray[i].m_SceneType){
					// Only the selected scene's soft-button script is enabled; its background
					// turns yellow (1,1,0,1), and every other background is set to white.
					CSButtonSoftScript buttonScript = themeItemScript.m_Background.transform.parent.GetComponent<CSButtonSoftScript>();
					buttonScript.enabled = true;
					themeItemScript.m_Background.color = new Color(1,1,0,1);
				}else{
					CSButtonSoftScript buttonScript = themeItemScript.m_Background.transform.parent.GetComponent<CSButtonSoftScript>();
					buttonScript.enabled = false;	
					themeItemScript.m_Background.color = Color.white;
				}
					
			}
			
			//Set item offset and scale
			item.transform.parent = transform;
			// Every item sits at z -100 in front of the panel; with an offset of (300,0,0), item 2
			// lands at (600,0,-100).
			item.transform.localPosition = new Vector3(0,0,-100) + m_Offset*i;	
			item.transform.localScale = Vector3.one;
		
		}
		
		//Set scroll bounds
		BoxCollider collider = GetComponent<BoxCollider>();
		if(collider){
			// The drag bounds grow with the count: an offset of (300,0,0) and 4 scenes give a size
			// of 300*4*2+700 = 3100 by 0+640 = 640.
			collider.size = new Vector3(m_Offset.x*count*2.0f + 700.0f,m_Offset.y*count*2.0f + 640.0f,0.0f);
		}		
	
	}
	
	//OnEnable
	void OnEnable(){
	
		// Unity calls OnEnable before the first Start, so on the first activation this loop finds
		// only children that already exist under this object; later activations refresh the built
		// items.
		foreach(Transform child in transform){
			
			//Get theme script
			CSThemeItemScript themeItemScript = child.GetComponent<CSThemeItemScript>();
			
			if(themeItemScript){
			
				// Uses the type that Start stored on each item, so the refresh needs no access to
				// the data array.
				CSDataBaseScript.CSSceneData s = CSDataBaseScript.instance.GetSceneData(themeItemScript.m_SceneType);	
				if(s == null)continue;
				
				themeItemScript.m_SceneName.text = s.m_SceneNameCHT;
				themeItemScript.m_ScenePhoto.spriteName = s.m_SceneIconName;
				themeItemScript.m_DraggablePanel = transform.parent.gameObject.GetComponent<UIDraggablePanel>();					

				//Check if this scene has bought
				if(CSSaveDataScript.m_ThemeSceneSaveData[(int)themeItemScript.m_SceneType].m_IsBuy){
					themeItemScript.m_Locked.SetActive(false);
					UIButton uiButton = themeItemScript.m_ScenePhoto.GetComponent<UIButton>();
					uiButton.isEnabled = true;
				}else{
					themeItemScript.m_Locked.SetActive(true);
					UIButton uiButton = themeItemScript.m_ScenePhoto.GetComponent<UIButton>();
					uiButton.isEnabled = false;
				}				
				
				//Check select scene
				if(CSSelectScript.m_SelectScene.m_SceneType == themeItemScript.m_SceneType){
					CSButtonSoftScript buttonScript = themeItemScript.m_Background.transform.parent.GetComponent<CSButtonSoftScript>();
					buttonScript.enabled = true;
					themeItemScript.m_Background.color = new Color(1,1,0,1);
				}else{
					CSButtonSoftScript buttonScript = themeItemScript.m_Background.transform.parent.GetComponent<CSButtonSoftScript>();
					buttonScript.enabled = false;	
					themeItemScript.m_Background.color = Color.white;
				}
				
			}
		
		}
	
	}
	
}
