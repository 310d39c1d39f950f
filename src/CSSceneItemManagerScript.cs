/*
 * Builds one scene entry per configured scene type when the scene starts, by cloning a prefab and
 * filling its name, description and photo from the shared scene database. The clones are placed in
 * a row along a fixed offset under this object. The entry whose type matches the globally selected
 * scene shows its select marker. ShowSceneSelect and CloseSceneSelect later switch that marker on
 * or off by scene type, and Reset matches every entry to the current selection again and hides its
 * description. All three only walk the children of this transform, so they only reach entries that
 * were parented here.
 */
using UnityEngine;

public class CSSceneItemManagerScript : MonoBehaviour
{
    [System.Serializable]
    public class CSSceneData
    {
        public CSGlobalDefineScript.SCENE_TYPE m_SceneType ;
    }

    public GameObject m_SecneItem ;
    public CSSceneData[] m_ScenePhotoDataArray ;
    public Vector3 m_Offset ;

   
	// Use this for initialization
	void Start ()
    {
        int sceneCount = m_ScenePhotoDataArray.Length ;
     
        for (int i = 0; i < sceneCount; ++i)
        {
            // The clone starts at the world origin and only gets its real place after it is
            // parented below.
            GameObject newSceneItem = Instantiate(m_SecneItem, Vector3.zero, Quaternion.identity) as GameObject;
            CSSceneItemScript sceneScript = newSceneItem.GetComponent<CSSceneItemScript>();

            if ( sceneScript )
            {
                CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(m_ScenePhotoDataArray[i].m_SceneType);

                if ( sceneData == null )
                {   
                    // Skipping here also skips the parenting and layout below, so this clone stays
                    // unparented at the world origin. Because i still advances, the next entry
                    // leaves an empty slot in the row.
                    continue ;
                }

                sceneScript.m_SceneName.text = sceneData.m_SceneNameCHT;
                sceneScript.m_SceneDesc.text = sceneData.m_SceneDescCHT ;
                sceneScript.m_ScenePhoto.spriteName = sceneData.m_SceneIconName;
                sceneScript.SceneType = m_ScenePhotoDataArray[i].m_SceneType ;
                // A level of 0 never satisfies i < level inside SetLevel, so every level button on
                // a new entry starts greyed and disabled.
                sceneScript.SetLevel( 0 ) ;
                
                if ( CSSelectScript.m_SelectScene.m_SceneType == sceneScript.m_SceneType)
                {
                    sceneScript.m_SelectText.SetActive( true ) ;
                }
                else
                {
                    sceneScript.m_SelectText.SetActive( false ) ;
                }

            }

            newSceneItem.transform.parent = transform;
            // Entries are spaced by index, e.g. offset (300,0,0) puts entry 2 at local (600,0,0).
            newSceneItem.transform.localPosition = m_Offset * i;
            newSceneItem.transform.localScale = Vector3.one;
        }

        BoxCollider boxCollider = GetComponent<BoxCollider>();

        if (boxCollider)
        {
            // The width is twice the row's x span, e.g. offset.x 300 with 3 scenes gives 1800. The
            // height is fixed at 450 and the depth is 0.
            boxCollider.size = new Vector3( m_Offset.x * sceneCount * 2 , 450f , 0f );
        }
	}
	
    public void CloseSceneSelect( CSGlobalDefineScript.SCENE_TYPE type )
    { 
        foreach (Transform child in transform)
        {
            if (child == null)
            {
                continue;
            }

            CSSceneItemScript script = child.GetComponent<CSSceneItemScript>();

            // No break here, so every child with this type loses its marker, not just the first
            // one.
            if (script && script.m_SelectText && script.m_SceneType == type )
            {
                script.m_SelectText.SetActive( false );
            }
        }
    }

    public void ShowSceneSelect( CSGlobalDefineScript.SCENE_TYPE type )
    {
        foreach (Transform child in transform)
        {
            if (child == null)
            {
                continue;
            }

            CSSceneItemScript script = child.GetComponent<CSSceneItemScript>();

            if (script && script.m_SelectText && script.m_SceneType == type)
            {
                script.m_SelectText.SetActive(true);
                UISprite tmpSprite = script.m_SelectText.GetComponent<UISprite>();
                // Sets the marker's scale to the inner width and height of its atlas sprite before
                // the shared bounce tween starts on that transform.
                script.m_SelectText.transform.localScale = new Vector3(tmpSprite.GetAtlasSprite().inner.width, tmpSprite.GetAtlasSprite().inner.height, 1 );
                CSCommonFunctionScript.ScaleUpToNormal(script.m_SelectText.transform, 1f, 10f, Holoville.HOTween.EaseType.EaseOutBounce, null);
                // Stops at the first match, so only one entry animates even if several share the
                // type.
                break;
            }
        }
    }

    void Reset()
    {
        foreach (Transform child in transform)
        {
            CSSceneItemScript script = child.GetComponent<CSSceneItemScript>();

            if ( script == null )
            {
                continue ;
            }

            if ( CSSelectScript.m_SelectScene.m_SceneType == script.m_SceneType)
            {
                script.m_SelectText.SetActive( true ) ;
            }
            else
            {
                script.m_SelectText.SetActive( false ) ;   
            }
            
            // The description is hidden on every entry, whether or not that entry is selected.
            script.m_SceneDesc.gameObject.SetActive(false);
        }
    }
}
