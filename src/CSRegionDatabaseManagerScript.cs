/*
 * Holds three database prefabs and, when CreateDatabase is called, clones the one matching the
 * configured region and initializes it, while static accessors expose the live instance.
 */
using UnityEngine;

public class CSRegionDatabaseManagerScript : MonoBehaviour
{
	public CSDataBaseScript						m_defaultDB;
	public CSDataBaseScript						m_chinaDB;
	public CSDataBaseScript						m_usaDB;
	
	/// <summary>
	/// This public field alone decides which prefab CreateDatabase clones.
	/// </summary>
	public CSGlobalDefineScript.REGION_VERSION	m_regionVesrion = CSGlobalDefineScript.REGION_VERSION.DEFAULT;
	
	private static CSRegionDatabaseManagerScript	s_instance;

	public static CSRegionDatabaseManagerScript instance
	{
		get
		{
			return s_instance;
		}
	}

	public static CSGlobalDefineScript.REGION_VERSION regionVersion
	{
		get
		{
			return s_instance.m_regionVesrion;
		}
	}

	private void Awake()
	{
		s_instance = this;
	}
	
	private void OnDestroy()
	{
		// Cleared here so that instance returns null once this object is gone.
		s_instance = null;
	}

	public void CreateDatabase()
	{
		GameObject database = null;
		// DEFAULT and any unmatched value both fall to m_defaultDB, so one branch always assigns a
		// clone.
		switch(m_regionVesrion)
		{
			case CSGlobalDefineScript.REGION_VERSION.CHINA:
				database = Instantiate(m_chinaDB.gameObject) as GameObject;
				break;
				
			case CSGlobalDefineScript.REGION_VERSION.USA:
				database = Instantiate(m_usaDB.gameObject) as GameObject;
				break;
				
			case CSGlobalDefineScript.REGION_VERSION.DEFAULT:
			default:
				database = Instantiate(m_defaultDB.gameObject) as GameObject;
			break;
		}
		
		// The clone becomes a sibling of this manager under the same parent; the prefab must carry
		// CSDataBaseScript for Initialize to be reached.
		database.transform.parent = transform.parent;
		database.GetComponent<CSDataBaseScript>().Initialize();
	}
}
