/*
 * Awake lays out m_LevelCount clones of m_SceneItem and sizes the BoxCollider to span them.
 * InitialItem then visits the children in transform order and numbers them from 1 through
 * CSSceneLevelScript.Initial for the given scene type.
 */
using UnityEngine;

public class CSLevelItemManagerScript : MonoBehaviour
{
	public GameObject m_SceneItem; //預設的邊安陳列物件

	public Vector3 m_Offset; //偏移量

	public int m_LevelCount = 4;
	
	void Awake() {
		// Running in Awake means the children exist before any other script's Start calls
		// InitialItem.
		for (int i = 0; i < m_LevelCount; ++i) {
			GameObject itemGameObject = Instantiate(m_SceneItem, Vector3.zero, Quaternion.identity) as GameObject;
			itemGameObject.transform.parent = this.transform;
			// Each clone sits 100 units back on z. For example, with m_Offset (300, 0, 0), i = 2
			// lands at (600, 0, -100).
			itemGameObject.transform.localPosition =  new Vector3(0.0f, 0.0f, -100.0f) + m_Offset * i;
            itemGameObject.transform.localScale = Vector3.one;
		}
		
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		if (boxCollider)
			boxCollider.size = new Vector3(m_Offset.x * m_LevelCount * 2.0f + 700.0f, //Single + Padding(記得稍微補大一點)
			                               m_Offset.y * m_LevelCount * 2.0f + 640.0f,
			                               0.0f);
	}

    /// <summary> 初始化地圖選取物件 </summary>
    /// <param name="type">CSGlobalDefineScript.SCENE_TYPE</param>
    public void InitialItem(CSGlobalDefineScript.SCENE_TYPE type)
    {
        int level = 1;
        foreach (Transform child in this.transform)
        {
            // Every child must carry CSSceneLevelScript, because the result is used without a
            // check.
            CSSceneLevelScript sceneLevelScript = child.GetComponent<CSSceneLevelScript>();
            sceneLevelScript.Initial(type, level);
            ++level;
        }

    }
}
