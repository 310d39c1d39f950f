using UnityEngine;

/// <summary>
/// Starts the game and switches between its modules. m_Modules is filled in the inspector in id
/// order: 0 login, 1 main menu, 2 gameplay, 3 result, 4 photo mode, 5 fail, 6 item over.
/// </summary>
public class CSModuleSystemInterface : MonoBehaviour {

	public CSModuleBaseScript[] m_Modules;

	protected int m_CurrentModuleIndex = -1;

	private static CSModuleSystemInterface s_instance;
	public static CSModuleSystemInterface Instance
	{
		get
		{
			return s_instance;
		}
	}

	private void Awake()
	{
		s_instance = this;

		// Loaded before any Start runs: CSMissionScript.Start and the database copy made in Start
		// both replace string ids with the table's text.
		CSLocalizedStringScript.LoadStringTable();
	}

	private void Start()
	{
		if (CSRegionDatabaseManagerScript.instance)
			CSRegionDatabaseManagerScript.instance.CreateDatabase();

		// Clears the mission record before login restores it from the server.
		if (CSMissionScript.Instance)
			CSMissionScript.Instance.Initialize();

		CSPhotoAlbumDataScript.LoadAlbumData();

		foreach (CSModuleBaseScript module in m_Modules)
		{
			module.Initial();
		}

		ChangeModule(0);
	}

	private void Update()
	{
		if (m_CurrentModuleIndex >= 0)
			m_Modules[m_CurrentModuleIndex].DoRun();
	}

	private void OnDestroy()
	{
		// Only modules that Start has set up are torn down.
		if (m_CurrentModuleIndex >= 0)
		{
			foreach (CSModuleBaseScript module in m_Modules)
			{
				if (module != null)
					module.Destroy();
			}
		}

		if (s_instance == this)
			s_instance = null;
	}

	/// <summary>
	/// Leaves the current module (DoLastRun) and enters the given one (DoFirstRun). Asking for the
	/// current module enters it again, which is how gameplay restarts a run.
	/// </summary>
	public void ChangeModule(int index)
	{
		if (m_CurrentModuleIndex >= 0)
			m_Modules[m_CurrentModuleIndex].DoLastRun();

		m_CurrentModuleIndex = index;
		m_Modules[index].DoFirstRun();
	}

	public GameObject CurrentModule()
	{
		if (m_CurrentModuleIndex < 0)
			return null;

		return m_Modules[m_CurrentModuleIndex].gameObject;
	}

	public int CurrentModuleIndex()
	{
		return m_CurrentModuleIndex;
	}
}
