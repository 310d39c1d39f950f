using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Scene picture that asks the stage menu to open its group, then spawns four level choices once
/// the zoom in ends.
/// </summary>
public class CSThemeSelectScript : MonoBehaviour {

	//Scene photo
	public UISprite m_ScenePhoto;
	
	//Level item
	public GameObject m_LevelItem;
	
	//Level root
	public GameObject m_LevelRoot;

	//Scene type
	public CSGlobalDefineScript.SCENE_TYPE m_SceneType;

	//Select
	protected bool m_IsSelect;
	
	//Position,scale
	protected Vector3 m_Position;
	protected Vector3 m_Scale;
	
	//Anchor
	protected GameObject m_Anchor;
	
	//Level item array
	protected GameObject[] m_LevelItemArray = new GameObject[4];
	
	// Use this for initialization
	void Start () {
	
		m_IsSelect = false;
		m_Scale = m_ScenePhoto.transform.localScale;
		m_Position = m_ScenePhoto.transform.localPosition;
		// The levels are placed under the nearest parent named "Anchor", not under this entry.
		m_LevelRoot = CSCommonFunctionScript.GetParentByEquals(transform,"Anchor").gameObject;
		
	}
	
	//Call when press scene picture	
	void OnClick () {
	
		if(m_ScenePhoto == null){
			return;
		}
		
		//Get execute object
		GameObject execObject = GameObject.FindGameObjectWithTag("StageMenu");
		if(execObject == null){
			return;
		}

		//Call change to scene group screen
		execObject.SendMessage("ChangeToSceneGroup",m_SceneType);
		
		//Play enter sound
		CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);	

	}
	
	//Call when zoom in finish
	void ZoomInFinish () {
	
		if(m_LevelItem == null){
			return;
		}
		
		//Get theme item script in parent
		CSThemeItemScript script = transform.parent.GetComponent<CSThemeItemScript>();
		if(script == null){
			return;
		}
		
		//Set level scene texture
		string scenePhotoName = string.Empty;
		if(script.SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA){
			scenePhotoName = "UISCENE01";
		}
		else if(script.SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK){
			scenePhotoName = "UISCENE03";
		}
		else if(script.SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE){
			scenePhotoName = "UISCENE04";
		}
		else if(script.SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC){
			scenePhotoName = "UISCENE02";
		}
		
		// Four levels in a 2 by 2 grid, 440 apart horizontally and 300 vertically.
		for(int i = 0;i<4;i++){
			
			m_LevelItemArray[i] = Instantiate(m_LevelItem,Vector3.zero,Quaternion.identity) as GameObject;
			m_LevelItemArray[i].transform.parent = m_LevelRoot.transform;
			// Starting at zero scale lets the staggered tween pop each one in.
			m_LevelItemArray[i].transform.localScale = Vector3.zero;
			
			//Set position
			if(i == 0){
				m_LevelItemArray[i].transform.localPosition = new Vector3(-20,150,-10);
			}
			else if(i == 1){
				m_LevelItemArray[i].transform.localPosition = new Vector3(420,150,-10);
			}
			else if(i == 2){
				m_LevelItemArray[i].transform.localPosition = new Vector3(-20,-150,-10);
			}
			else if(i == 3){
				m_LevelItemArray[i].transform.localPosition = new Vector3(420,-150,-10);
			}			
				
			//Set scene pictures
			Transform t = CSCommonFunctionScript.GetChildByEquals(m_LevelItemArray[i].transform,"Scene");
			UISprite s = t.GetComponent<UISprite>();
			s.spriteName = scenePhotoName;
			
			//Set level number
			t = CSCommonFunctionScript.GetChildByEquals(m_LevelItemArray[i].transform,"LevelNumber");
			s = t.GetComponent<UISprite>();
			// Level sprites are numbered from 1, so index 0 shows "UILEVELINDEX1".
			s.spriteName = "UILEVELINDEX" + (i + 1).ToString();
			t.localScale = new Vector3(s.GetAtlasSprite().inner.width,s.GetAtlasSprite().inner.height,1);
			
			//Get clear rank
			t = CSCommonFunctionScript.GetChildByEquals(m_LevelItemArray[i].transform,"RankLevel");	
			
			//Get locked icon
			t = CSCommonFunctionScript.GetChildByEquals(m_LevelItemArray[i].transform,"LockIcon");		
						
			//Scale up
			CSCommonFunctionScript.LocalScaleTo(m_LevelItemArray[i].transform,Vector3.one,0.5f,EaseType.EaseOutBounce,null,i*0.25f,false);
			
		}
		
	}
	
	//Call when zoom out finish
	void ZoomOutFinish () {
	
		// Destroys the four levels made by the last zoom in; a zoom in run twice without a zoom
		// out leaves the earlier set behind.
		for(int i = 0;i<4;i++){
			Destroy(m_LevelItemArray[i]);
		}
		
	}	
	
}
