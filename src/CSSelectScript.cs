/*
 * Holds the player's current selections as static state shared by any script: angel, bikini, scene
 * and swimring types with their attribute values, the referee, and the selected photo attribute
 * and rank. SetSelectData fills the attribute fields from CSDataBaseScript records for the chosen
 * types. GetSelectSceneIndex maps the scene type and level to a flat index. Because every field is
 * static, the values persist across scene loads until something overwrites them.
 */
using UnityEngine;

public class CSSelectScript : MonoBehaviour 
{
    public class CSSelectAngel
    {
        public CSGlobalDefineScript.ANGEL_TYPE m_AngelType;

        public int m_AngelMoeValue;

        public int m_AngelSexyValue;
    }

    public class CSSelectBikini
    {
        public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType;

        public int m_BikiniMoeValue;

        public int m_BikiniSexyValue;

        public int m_BikiniArtValue;

        public int m_BikiniCreativeValue;
    }

    public class CSSelectScene
    {
        /// <summary>
        /// The default is SEA level 1, which GetSelectSceneIndex maps to index 0.
        /// </summary>
        public CSGlobalDefineScript.SCENE_TYPE m_SceneType = CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;

        public int m_SceneLevel = 1;

        public int m_SceneMoeValue;

        public int m_SceneSexyValue;

        public int m_SceneArtValue;

        public int m_SceneCreativeValue;
    }

    public class CSSelectSwimring
    {
        public CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;

        public int m_SwimringMoeValue;

        public int m_SwimringSexyValue;

        public int m_SwimringArtValue;

        public int m_SwimringCreativeValue;
    }
    
    public static CSSelectAngel m_SelectAngel = new CSSelectAngel();

    public static CSSelectBikini m_SelectBikini = new CSSelectBikini();

    public static CSSelectScene m_SelectScene = new CSSelectScene();

    public static CSSelectSwimring m_SelectSwimring = new CSSelectSwimring();

    public static GameObject m_SelectSceneGroup;

    protected static CSGlobalDefineScript.REFEREE_TYPE m_RefereeType = CSGlobalDefineScript.REFEREE_TYPE.REFEREE_LULUFAN;
    public static CSGlobalDefineScript.REFEREE_TYPE SelectReferee
    {
        get
        {
            return m_RefereeType;
        }
        set
        {
            m_RefereeType = value;
        }
    }

    public static CSGlobalDefineScript.ATTRIBUTE_TYPE m_SelectPhotoAttribute = CSGlobalDefineScript.ATTRIBUTE_TYPE.MAX;

    public static CSGlobalDefineScript.PHOTORANK_TYPE m_SelectPhotoRank = CSGlobalDefineScript.PHOTORANK_TYPE.MAX;

    /// <summary>
    /// Must run after the types have been chosen. For each type, a record returned by the database
    /// overwrites the stored values, and a null record leaves the previous values untouched.
    /// </summary>
    public static void SetSelectData()
    {
		//比基尼
        CSDataBaseScript.CSBikiniData l_BikiniData = CSDataBaseScript.instance.GetBikiniData(m_SelectBikini.m_BikiniType);
        if (l_BikiniData != null)
        {
            m_SelectBikini.m_BikiniArtValue = l_BikiniData.m_BikiniArtValue;
            m_SelectBikini.m_BikiniCreativeValue = l_BikiniData.m_BikiniCreativeValue;
            m_SelectBikini.m_BikiniMoeValue = l_BikiniData.m_BikiniMoeValue;
            m_SelectBikini.m_BikiniSexyValue = l_BikiniData.m_BikiniSexyValue; 
        }

		//天使
        CSDataBaseScript.CSAngelData l_AngelData = CSDataBaseScript.instance.GetAngelData(m_SelectAngel.m_AngelType);
        if (l_AngelData != null)
        {
            m_SelectAngel.m_AngelMoeValue = l_AngelData.m_AngelMoeValue;
            m_SelectAngel.m_AngelSexyValue = l_AngelData.m_AngelSexyValue; 
        }

		//泳圈
        CSDataBaseScript.CSSwimringData l_SwimringData = CSDataBaseScript.instance.GetSwimringData(m_SelectSwimring.m_SwimringType);
        if (l_SwimringData != null)
        {
            m_SelectSwimring.m_SwimringArtValue = l_SwimringData.m_SwimringArtValue;
            m_SelectSwimring.m_SwimringCreativeValue = l_SwimringData.m_SwimringCreativeValue;
            m_SelectSwimring.m_SwimringMoeValue = l_SwimringData.m_SwimringMoeValue;
            m_SelectSwimring.m_SwimringSexyValue = l_SwimringData.m_SwimringSexyValue; 
        }

		//场景
        CSDataBaseScript.CSSceneData l_SceneData = CSDataBaseScript.instance.GetSceneData(m_SelectScene.m_SceneType);
        // A scene record does not supply values here. When one exists, all four scene values are
        // reset to zero, and when none exists they keep their previous values.
        if (l_SceneData != null)
        {
            m_SelectScene.m_SceneArtValue = 0;
            m_SelectScene.m_SceneCreativeValue = 0;
            m_SelectScene.m_SceneMoeValue = 0; 
            m_SelectScene.m_SceneSexyValue = 0;
        }
    }

    /// <summary>
    /// Scenes take blocks of four indices: SEA from 0, TITANIC from 4, SKYPARK from 8, SPACE from
    /// 12, plus level minus one. For example, SKYPARK level 2 gives 8 + 2 - 1 = 9. Any other scene
    /// type returns 0, and the level is not range checked here.
    /// </summary>
    public static int GetSelectSceneIndex()
    {
        int l_Index = 0;
        if (m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA)
        {
            l_Index = m_SelectScene.m_SceneLevel - 1;
        }
        else if (m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC)
        {
            l_Index = 4 + m_SelectScene.m_SceneLevel - 1;
        }
        else if (m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK)
        {
            l_Index = 8 + m_SelectScene.m_SceneLevel - 1;
        }
        else if (m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE)
        {
            l_Index = 12 + m_SelectScene.m_SceneLevel - 1;
        }
        return l_Index;
    }
}
