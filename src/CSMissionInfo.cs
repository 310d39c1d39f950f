/*
 * Plain data record for one mission, holding its reward, description, completion state, and its
 * class, index and id, all public and set by callers.
 */
using UnityEngine;

public class CSMissionInfo
{
	public MISSION_REWARD			m_rewardClass = null;
	public int						m_rewardEnum	= 0;
	public int						m_rewardCount	= 0;
	public string					m_descript		= "None";
	public bool						m_completed		= false;
	public CSMissionScript.MISSION_CLASS		m_missionClass	= CSMissionScript.MISSION_CLASS.MAX_CLASS;
	public int						m_missionIndex	= 0;
	public int						m_missionId		= 0;
}
