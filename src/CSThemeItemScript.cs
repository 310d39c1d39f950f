using UnityEngine;

/// <summary>
/// Data holder for one theme entry; SceneType and m_SceneType are the same value.
/// </summary>
public class CSThemeItemScript : MonoBehaviour {

	//Scene name
	public UILabel m_SceneName;
	
	//Scene photo
	public UISprite m_ScenePhoto;
	
	//Background
	public UISprite m_Background;
	
	//Locked icon
	public GameObject m_Locked;

	//Scene type
	public CSGlobalDefineScript.SCENE_TYPE m_SceneType;

	//Draggable panel
	public UIDraggablePanel m_DraggablePanel;
	
	//Scene type
	public CSGlobalDefineScript.SCENE_TYPE SceneType{
		get{
			return m_SceneType;
		}
		set{
			m_SceneType = value;
		}
	}
	
}
