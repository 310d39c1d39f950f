/*
 * Builds the scrolling list of mission rows as instantiated children of this object. Refresh
 * destroys the old rows and then stacks new ones in a fixed order: the tutorial mission, the two
 * weekly missions, the valid daily missions and the valid challenge missions. It then sizes the
 * BoxCollider to the row count. A static m_Instance lets row buttons trigger Refresh after a
 * reward is claimed.
 */
using UnityEngine;

public class CSTaskContentManagerScript : MonoBehaviour {
	/// <summary>
	/// This is valid only between Awake and OnDestroy, and a later manager overwrites it.
	/// </summary>
	public static CSTaskContentManagerScript m_Instance;
	
	public GameObject m_TaskContent;
	public Vector3	m_firstpos;
	public Vector3 	m_Offset;

	/// <summary>
	/// These localized section titles are filled in Start, so a Refresh that runs before Start
	/// passes null names to the rows.
	/// </summary>
	private string m_DialyMissionName;
	private string m_ChallengeMissionName;
	private string m_TutorialMissionName;
	private string m_WeeklyMissionName;

	void Awake () {
		m_Instance = this;
	}
	
	void OnDestroy () {
		m_Instance = null;
	}

	// Use this for initialization
	void Start () {
		m_DialyMissionName = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.DIALY_MISSION);
		m_ChallengeMissionName = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.CHALLENGE_MISSION);
		m_TutorialMissionName = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.TUTORIAL_MISSION);
		m_WeeklyMissionName = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.WEEKLY_MISSION);

		Refresh();
	}
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, so old rows stay children while the new ones
	/// are added. index counts the rows placed so far and positions each one: with m_firstpos
	/// (0,100,0) and m_Offset (0,-120,0), the third row (index 2) lands at (0,-140,0).
	/// </summary>
	public void Refresh() {
		foreach(Transform tran in transform) {
			GameObject.Destroy(tran.gameObject);
		}
		
		CSMissionInfo missionInfo = null;
		CSTaskContentScript taskContentScr = null;

        int index = 0;

        if (CSMissionScript.Instance.HasTutorialMission()) {
            missionInfo = CSMissionScript.Instance.GetTutorialMissionInfo();

            GameObject obj = Instantiate(m_TaskContent, Vector3.zero, Quaternion.identity) as GameObject;
		    obj.transform.parent = transform;
		    obj.transform.localPosition = m_firstpos + m_Offset * index;
		    obj.transform.localScale = Vector3.one;
		    taskContentScr = obj.GetComponent<CSTaskContentScript>();
		    taskContentScr.InitialMission(missionInfo, m_TutorialMissionName);
		    index++;
        }

        // The weekly mission is requested with true and then with false, and both rows use the
        // weekly title; a null result skips the row.
        missionInfo = CSMissionScript.Instance.GetWeeklyMissionInfo(true);
        if (missionInfo != null) {
            GameObject obj = Instantiate(m_TaskContent, Vector3.zero, Quaternion.identity) as GameObject;
            obj.transform.parent = transform;
            obj.transform.localPosition = m_firstpos + m_Offset * index;
            obj.transform.localScale = Vector3.one;
            taskContentScr = obj.GetComponent<CSTaskContentScript>();
            taskContentScr.InitialMission(missionInfo, m_WeeklyMissionName);
            index++;
        }

        missionInfo = CSMissionScript.Instance.GetWeeklyMissionInfo(false);
        if (missionInfo != null) {
            GameObject obj = Instantiate(m_TaskContent, Vector3.zero, Quaternion.identity) as GameObject;
            obj.transform.parent = transform;
            obj.transform.localPosition = m_firstpos + m_Offset * index;
            obj.transform.localScale = Vector3.one;
            taskContentScr = obj.GetComponent<CSTaskContentScript>();
            taskContentScr.InitialMission(missionInfo, m_WeeklyMissionName);
            index++;
        }

        for (int id = 0; id < CSMissionScript.Instance.GetDailyMissionCount(); id++) {
            if (CSMissionScript.Instance.IsDailyMissionValid(id)) {
                missionInfo = CSMissionScript.Instance.GetDailyMissionInfo(id);

                GameObject obj = Instantiate(m_TaskContent, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.parent = transform;
                obj.transform.localPosition = m_firstpos + m_Offset * index;
                obj.transform.localScale = Vector3.one;
                taskContentScr = obj.GetComponent<CSTaskContentScript>();
                taskContentScr.InitialMission(missionInfo, m_DialyMissionName);
                index++;
            }
        }

        for (int id = 0; id < CSMissionScript.Instance.GetChallengeMissionCount(); id++) {
            if (CSMissionScript.Instance.IsChallengeMissionValid(id)) {
                missionInfo = CSMissionScript.Instance.GetChallengeMissionInfo(id);

                GameObject obj = Instantiate(m_TaskContent, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.parent = transform;
                obj.transform.localPosition = m_firstpos + m_Offset * index;
                obj.transform.localScale = Vector3.one;
                taskContentScr = obj.GetComponent<CSTaskContentScript>();
                taskContentScr.InitialMission(missionInfo, m_ChallengeMissionName);
                index++;
            }
        }
		
		// reset boxcollider size.
		BoxCollider boxCol = GetComponent<BoxCollider>();
		if(boxCol) {
			boxCol.size = new Vector3(Mathf.Abs(m_Offset.x) * index * 2 + 700, Mathf.Abs(m_Offset.y) * index * 2 + 600, 0 );
		}
	}
}
