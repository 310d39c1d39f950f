/*
 * Same layout as the marker-based scene list, but selection is shown by tinting each entry's
 * background sprite instead of toggling a marker. Start clones one entry per configured type,
 * fills its name and photo from the scene database, and lays the entries out along the offset.
 * ShowSceneSelect and CloseSceneSelect recolour entries by type, and Reset recolours every child
 * against the global selection. These methods only see entries that ended up as children of this
 * transform.
 */
using UnityEngine;

public class CSSceneItemManagerScript2 : MonoBehaviour
{
    [System.Serializable]
    public class CSSceneData
    {
        public CSGlobalDefineScript.SCENE_TYPE m_SceneType;
    }

    public GameObject m_SecneItem;
    public CSSceneData[] m_ScenePhotoDataArray;
    public Vector3 m_Offset;

    /// <summary>
    /// The default selected tint is half-transparent red; the unselected tint is half-transparent
    /// white.
    /// </summary>
    public Color m_SelectColor = new Color(1f, 0f, 0f, 0.5f );
    public Color m_UnSelectColor = new Color(1f, 1f, 1f, 0.5f );


    // Use this for initialization
    void Start()
    {
        int sceneCount = m_ScenePhotoDataArray.Length ;

        for (int i = 0; i < sceneCount; ++i)
        {
            GameObject newSceneItem = Instantiate(m_SecneItem, Vector3.zero, Quaternion.identity) as GameObject;
            CSSceneItemScript2 sceneScript = newSceneItem.GetComponent<CSSceneItemScript2>();

            if (sceneScript)
            {
                CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(m_ScenePhotoDataArray[i].m_SceneType);

                if (sceneData == null)
                {
                    // Skipping also skips parenting and layout, so this clone stays unparented at
                    // the origin and its slot in the row stays empty.
                    continue;
                }

                sceneScript.m_SceneName.text = sceneData.m_SceneNameCHT;
                sceneScript.m_ScenePhoto.spriteName = sceneData.m_SceneIconName;
                sceneScript.SceneType = m_ScenePhotoDataArray[i].m_SceneType;
                // Level 0 greys out and disables every level button on the entry.
                sceneScript.SetLevel(0);

                if (CSSelectScript.m_SelectScene.m_SceneType == sceneScript.m_SceneType)
                {
                    sceneScript.m_Background.color = m_SelectColor;
                }
                else
                {
                    sceneScript.m_Background.color = m_UnSelectColor ;
                }
            }

            newSceneItem.transform.parent = transform;
            newSceneItem.transform.localPosition = m_Offset * i;
            newSceneItem.transform.localScale = Vector3.one;
        }

        BoxCollider boxCollider = GetComponent<BoxCollider>();

        if (boxCollider)
        {
            // Both axes get a fixed margin, e.g. offset (300,0,0) with 3 scenes gives a width of
            // 1800 + 700 = 2500 and a height of 0 + 500 = 500.
            boxCollider.size = new Vector3(m_Offset.x * sceneCount * 2 + 700f, m_Offset.y * sceneCount * 2 + 500f, 0f);
        }
    }

    public void CloseSceneSelect(CSGlobalDefineScript.SCENE_TYPE type)
    { 
        foreach (Transform child in transform)
        {
            if (child == null)
            {
                continue;
            }

            CSSceneItemScript2 script = child.GetComponent<CSSceneItemScript2>();

            // All matching entries are reset to the unselected tint, because there is no break.
            if (script && script.m_Background && script.m_SceneType == type)
            {
                script.m_Background.color = m_UnSelectColor;
            }
        }
    }

    public void ShowSceneSelect(CSGlobalDefineScript.SCENE_TYPE type)
    {
        foreach (Transform child in transform)
        {
            if (child == null)
            {
                continue;
            }

            CSSceneItemScript2 script = child.GetComponent<CSSceneItemScript2>();

            if (script && script.m_Background && script.m_SceneType == type)
            {
                script.m_Background.color = m_SelectColor ;
                // Only the first entry with this type is tinted.
                break ;
            }
        }
    }

    void Reset()
    {
        foreach (Transform child in transform)
        {
            CSSceneItemScript2 script = child.GetComponent<CSSceneItemScript2>();

            if (script == null)
            {
                continue;
            }

            if (CSSelectScript.m_SelectScene.m_SceneType == script.m_SceneType)
            {
                script.m_Background.color = m_SelectColor;
            }
            else
            {
                script.m_Background.color = m_UnSelectColor ;
            }
        }
    }
}
