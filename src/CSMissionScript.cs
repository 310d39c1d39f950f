/*
 * Tracks the player's missions in three authored lists (daily, tutorial, challenge), each paired
 * with a char flag array that moves an entry from '0' through '1' started and '2' finished to '3'
 * reward collected. Five running slots indexed by MISSION_CLASS hold a chosen list index and a
 * MissionFinishCondition that accumulates progress from the Count methods. Awake sizes the arrays,
 * Initialize clears them, and LoadMissionRecord fills flags and slots from server strings and
 * PlayerPrefs before calling UpdateMission. UpdateMission drives each cycle: it checks finish
 * conditions, starts newly eligible entries, writes state to PlayerPrefs and reports changes
 * through CSSendPacketScript.SendUpdateTask. A polling coroutine redraws daily slots whenever the
 * local day number moves past a slot's start day.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Keeps one live instance in s_instance, set by Awake; a second component would overwrite it,
/// leaving Instance pointing at whichever Awake ran last.
/// </summary>
public class CSMissionScript : MonoBehaviour {
	// Singleton-like
	private static CSMissionScript s_instance;
	public static CSMissionScript Instance {
		get { return s_instance; }
	}
	
	/// <summary>
	/// Authored requirement for an entry to move from '0' to '1'; fields left at NONE or 0 are
	/// skipped by CheckMissionStart, and m_depandOnMission holds another mission's m_id, not a list
	/// index.
	/// </summary>
	[Serializable]
	public class MissionStartCondition {
		public MISSION_SCENE   m_lockScene   = MISSION_SCENE.NONE;
		public MISSION_SCENE   m_scene   = MISSION_SCENE.NONE;
		public MISSION_LEVEL   m_level   = MISSION_LEVEL.NONE;
		public MISSION_RANK    m_rank    = MISSION_RANK.NONE;
		public int             m_depandOnMission = 0;
	}
	
	/// <summary>
	/// Used twice: as the authored goal of a mission, and inside RunningMission as the counter
	/// record that the Count methods add to and CheckMissionFinish reads as cond2.
	/// </summary>
	[Serializable]
	public class MissionFinishCondition {
		public MISSION_SCENE   m_scene   = MISSION_SCENE.NONE;
		public MISSION_LEVEL   m_level   = MISSION_LEVEL.NONE;
		public MISSION_RANK    m_rank    = MISSION_RANK.NONE;
		public int             m_2StarCount = 0;
		public int             m_3StarCount = 0;
		public float           m_time    = 0;
		public int             m_hitObstacleCount = 0;
		public int             m_getItemCount = 0;
		public int             m_getCoinCount = 0;
		public int             m_getComboCount = 0;
		public int             m_getGreatPhotoCount = 0;
		public int             m_getExcellentPhotoCount = 0;
		public int             m_getScore = 0;
		public int             m_spendCoins       = 0;
		public int             m_spendChildhoodCoins = 0;
		public MISSION_REWARD_ITEM       m_useItemType       = MISSION_REWARD_ITEM.NONE;
		public int                       m_useItemCount      = 0;
		public MISSION_REWARD_SWIMRING   m_useSwimringType   = MISSION_REWARD_SWIMRING.NONE;
		public int                       m_useSwimringCount  = 0;
		public MISSION_REWARD_BIKINI     m_useBikiniType     = MISSION_REWARD_BIKINI.NONE;
		public int                       m_useBikiniCount    = 0;
		public MISSION_REWARD_ITEM       m_buyItemType       = MISSION_REWARD_ITEM.NONE;
		public int                       m_buyItemCount      = 0;
		public MISSION_REWARD_SWIMRING   m_buySwimringType   = MISSION_REWARD_SWIMRING.NONE;
		public int                       m_buySwimringCount  = 0;
		public MISSION_REWARD_BIKINI     m_buyBikiniType     = MISSION_REWARD_BIKINI.NONE;
		public int                       m_buyBikiniCount    = 0;
		public bool            m_cannotUseItem   = false;
		public bool            m_enterPhotoMode  = false;
		public bool            m_getGoodPhoto    = false;
		public bool            m_uploadFacebook  = false;
		public bool            m_photoAndRefereeAreAttribTheSame = false;

		/// <summary>
		/// Runs Reset so a new record starts from the same zeroed state that ResetMissionRecord and
		/// the reward methods restore later.
		/// </summary>
		public MissionFinishCondition() {
			Reset();
		}

		/// <summary>
		/// Returns every field to NONE, zero or false; it runs whenever a slot receives a mission
		/// or a reward is claimed, so counters from the old mission do not carry over.
		/// </summary>
		public void Reset() {
			m_scene   = MISSION_SCENE.NONE;
			m_level   = MISSION_LEVEL.NONE;
			m_rank    = MISSION_RANK.NONE;
			m_2StarCount = 0;
			m_3StarCount = 0;
			m_time    = 0.0f;
			m_hitObstacleCount = 0;
			m_getItemCount = 0;
			m_getCoinCount = 0;
			m_getComboCount = 0;
			m_getGreatPhotoCount = 0;
			m_getExcellentPhotoCount = 0;
			m_getScore = 0;
			m_spendCoins = 0;
			m_spendChildhoodCoins = 0;
			m_useItemType = MISSION_REWARD_ITEM.NONE;
			m_useItemCount = 0;
			m_useSwimringType   = MISSION_REWARD_SWIMRING.NONE;
			m_useSwimringCount  = 0;
			m_useBikiniType     = MISSION_REWARD_BIKINI.NONE;
			m_useBikiniCount    = 0;
			m_buyItemType   = MISSION_REWARD_ITEM.NONE;
			m_buyItemCount  = 0;
			m_buySwimringType   = MISSION_REWARD_SWIMRING.NONE;
			m_buySwimringCount  = 0;
			m_buyBikiniType     = MISSION_REWARD_BIKINI.NONE;
			m_buyBikiniCount    = 0;
			m_cannotUseItem = false;
			m_enterPhotoMode = false;
			m_getGoodPhoto = false;
			m_uploadFacebook = false;
			m_photoAndRefereeAreAttribTheSame = false;
		}
	}
	
	/// <summary>
	/// Reward fields are read by priority, not summed: GetRewardData displays item, swimring,
	/// bikini, childhood coins, then coins, while GetReward grants bikini, swimring, item,
	/// childhood coins, then coins, taking only the first that applies.
	/// </summary>
	[Serializable]
	public class MissionReward {
		public int m_coins     = 0;
		public int m_childhoodCoins = 0;
		public MISSION_REWARD_ITEM       m_itemType       = MISSION_REWARD_ITEM.NONE;
		public int                       m_itemCount      = 0;
		public MISSION_REWARD_SWIMRING   m_swimringType   = MISSION_REWARD_SWIMRING.NONE;
		public int                       m_swimringCount  = 0;
		public MISSION_REWARD_BIKINI     m_bikiniType     = MISSION_REWARD_BIKINI.NONE;
		public int                       m_bikiniCount    = 0;
	}
	
	/// <summary>
	/// One authored mission; a nonzero m_group keeps two daily slots from holding missions of the
	/// same group, and m_descript is replaced in Start by the result of
	/// CSLocalizedStringScript.GetString.
	/// </summary>
	[Serializable]
	public class MissionData {
		public String       m_descript;
		public int          m_id = 0;
		public int          m_group = 0;
		public MissionStartCondition  m_startCondition;
		public MissionFinishCondition m_finishCondition;
		public MissionReward          m_reward;
	}
	
	/// <summary>
	/// The first five values index m_runningMission, whose length is MAX_CLASS (5); WEEKLY sits
	/// past it at 6 and only labels the info built by GetWeeklyMissionInfo, so it is not a slot
	/// index.
	/// </summary>
	public enum MISSION_CLASS {
		DIALY = 0,
		DIALY_2,
		DIALY_3,
		TUTORIAL,
		CHALLENGE,
		MAX_CLASS,
		WEEKLY
	}
	
	public enum MISSION_LEVEL {
		NONE = 0,
		LV_1,
		LV_2,
		LV_3,
		LV_4
	}
	
	/// <summary>
	/// Lower values mean more stars; the checks subtract 1, so STAR_3, STAR_2 and STAR_1 become 0,
	/// 1 and 2 before being compared with saved best ranks.
	/// </summary>
	public enum MISSION_RANK {
		NONE = 0,
		STAR_3,
		STAR_2,
		STAR_1
	}
	
	/// <summary>
	/// Values start at 1 after NONE; GetReward subtracts 1 to index the bikini save array and
	/// CheckMissionFinish subtracts BIKINI_01, so BIKINI_05 maps to 4.
	/// </summary>
	public enum MISSION_REWARD_BIKINI {
		NONE = 0,
		BIKINI_01,
		BIKINI_02,
		BIKINI_03,
		BIKINI_04,
		BIKINI_05,
		BIKINI_06,
		BIKINI_07,
		BIKINI_08,
		BIKINI_09,
		BIKINI_10,
		BIKINI_11,
		BIKINI_12,
		BIKINI_13,
		BIKINI_14,
		BIKINI_15,
		BIKINI_16,
		BIKINI_17,
		BIKINI_18,
		BIKINI_19,
		BIKINI_20,
		BIKINI_21,
		BIKINI_22,
		BIKINI_23,
		BIKINI_24
	}
	
	/// <summary>
	/// As with the other reward enums, type minus 1 is the save-array and display index: WING 0,
	/// BUBBLE 1, MAGNETE 2.
	/// </summary>
	public enum MISSION_REWARD_ITEM {
		NONE = 0,
		WING,
		BUBBLE,
		MAGNETE
	}
	
	public enum MISSION_REWARD_SWIMRING {
		NONE = 0,
		SWIMRING_01,
		SWIMRING_02,
		SWIMRING_03,
		SWIMRING_04,
		SWIMRING_05,
		SWIMRING_06,
		SWIMRING_07,
		SWIMRING_08
	}
	
	/// <summary>
	/// The explicit values matter: they index CSSaveDataScript.m_ThemeSceneSaveData directly and
	/// are compared with the selected scene's m_SceneType, so they must match those numberings.
	/// </summary>
	public enum MISSION_SCENE {
		NONE = 0,
		SEAPARK = 3,
		TITANIC = 4,
		SKYPARK = 5,
		GALAXY = 6,
		TUTORIAL = 8
	}
	
	/// <summary>
	/// Sizes each flag array to its authored list so a flag and its mission share an index, and
	/// fills every slot with a RunningMission whose progress record already exists; the flags stay
	/// at the default char until Initialize or LoadMissionRecord writes them.
	/// </summary>
	private void Awake() {
		s_instance = this;
		
		m_dailyMissionFlag     = new Char[m_dailyMissionList.Length];
		m_tutorialMissionFlag  = new Char[m_tutorialMissionList.Length];
		m_challengeMissionFlag = new Char[m_challengeMissionList.Length];
		
		for (int i=0; i<m_runningMission.Length; ++i) {
			m_runningMission[i] = new RunningMission();
		}
	}
	
	public MissionData[]  m_dailyMissionList;
	public MissionData[]  m_tutorialMissionList;
	public MissionData[]  m_challengeMissionList;
	
	/// <summary>
	/// Runs once after Awake, so each description is converted once and later reads of m_descript,
	/// including GetMissionInfo, get the converted text.
	/// </summary>
	private void Start() {
		foreach (MissionData data in m_dailyMissionList) {
			data.m_descript = CSLocalizedStringScript.GetString(data.m_descript);
		}
		foreach (MissionData data in m_tutorialMissionList) {
			data.m_descript = CSLocalizedStringScript.GetString(data.m_descript);
		}
		foreach (MissionData data in m_challengeMissionList) {
			data.m_descript = CSLocalizedStringScript.GetString(data.m_descript);
		}
	}
	
//------------------------Mission Record-----------------------
	private const long kTicksPreSecond = TimeSpan.TicksPerSecond;
	/// <summary>
	/// 86,400 seconds times 10,000,000 ticks per second gives 864,000,000,000 ticks per day, so
	/// Ticks divided by kTicksPreDay counts whole days since the start of DateTime's range.
	/// </summary>
	private const long kSencondsPreDay = (60 * 60 * 24);
	private const long kTicksPreDay = kSencondsPreDay * kTicksPreSecond;
	
	/// <summary>
	/// Flags are ordered chars so &gt;= and &lt; compare progress; they are saved as strings with
	/// one char per list entry, for example "1230" for four missions.
	/// </summary>
	private const char kFlagNone     = '0';
	private const char kFlagStarted  = '1';
	private const char kFlagFinished = '2';
	private const char kFlagObtainReward = '3';
	
	/// <summary>
	/// Shared across classes: DIALY, DIALY_2 and DIALY_3 all read and write m_dailyMissionFlag, so
	/// the daily flags describe the pool, not any single slot.
	/// </summary>
	private Char[]    m_dailyMissionFlag;
	private Char[]    m_tutorialMissionFlag;
	private Char[]    m_challengeMissionFlag;
	
	/// <summary>
	/// One slot: m_missionIndex is an index into its class's list or -1 when empty,
	/// m_missionStartDay is the day number the due-date check compares, and the progress record
	/// accumulates counters while the mission runs.
	/// </summary>
	private class RunningMission {
		public int m_missionIndex;
		public int m_missionStartDay;
		public MissionFinishCondition m_missionConditionProgress;
		public RunningMission() {
			m_missionConditionProgress = new MissionFinishCondition();
		}
	}
	/// <summary>
	/// MAX_CLASS entries, one per class from DIALY to CHALLENGE; Awake fills every entry, so later
	/// code indexes them without null checks.
	/// </summary>
	private RunningMission[]  m_runningMission = new RunningMission[(int)MISSION_CLASS.MAX_CLASS];
	/// <summary>
	/// -1 means the previous week's reward is not yet marked obtained; GetWeeklyMissionInfo reports
	/// that week completed for any other value.
	/// </summary>
	private int               m_rwdObtain = -1;
	/// <summary>
	/// A reward type of -1 means no weekly mission exists for that week; GetWeeklyMissionInfo then
	/// returns null.
	/// </summary>
	private int               m_preWeekMissionRewardType = -1;
	private int               m_preWeekMissionRewardCount = 0;
	private int               m_weekMissionRewardType = -1;
	private int               m_weekMissionRewardCount = 0;

	public int RwdObtain {
		get {return m_rwdObtain;}
		set {m_rwdObtain = value;}
	}
	public int PreWeekMissionRewardType {
		get {return m_preWeekMissionRewardType;}
		set {m_preWeekMissionRewardType = value;}
	}
	public int PreWeekMissionRewardCount {
		get {return m_preWeekMissionRewardCount;}
		set {m_preWeekMissionRewardCount = value;}
	}
	public int WeekMissionRewardType {
		get {return m_weekMissionRewardType;}
		set {m_weekMissionRewardType = value;}
	}
	public int WeekMissionRewardCount {
		get {return m_weekMissionRewardCount;}
		set {m_weekMissionRewardCount = value;}
	}

	/// <summary>
	/// Per-play values: CheckMissionFinish reads the use counts, m_getItemCount,
	/// m_hitObstacleCount, m_isGetGoodPhoto and m_isUploadFacebook, and ClearGameplayTempData
	/// zeroes them after UpdateMission(true).
	/// </summary>
	public int m_rank    =  0;
	public int m_bikini  =  0;
	public int m_swimring =  0;
	public int m_wingUseCount    =  0;
	public int m_bubbleUseCount  =  0;
	public int m_magneticUseCount =  0;
	public int m_getItemCount    =  0;
	public int m_hitObstacleCount =  0;
	public bool m_isGetGoodPhoto = false;
	public bool m_isUploadFacebook = false;
	
	/// <summary>
	/// Clears all flags and slots, then starts the daily due-date coroutine; every call starts
	/// another coroutine, so a second call runs two polling loops.
	/// </summary>
	public void Initialize() {
		ResetMissionRecord();
		
		StartCoroutine(CheckDailyMissionDueDate());
	}
	
	/// <summary>
	/// Runs at the end of UpdateMission(true), after the finish checks have read these values.
	/// </summary>
	public void ClearGameplayTempData() {
		m_rank    =  0;
		m_bikini  =  0;
		m_swimring =  0;
		m_wingUseCount    =  0;
		m_bubbleUseCount  =  0;
		m_magneticUseCount =  0;
		m_getItemCount    =  0;
		m_hitObstacleCount =  0;
		m_isGetGoodPhoto = false;
		m_isUploadFacebook = false;
	}
	

	
	/// <summary>
	/// Fixed at the three daily slots DIALY, DIALY_2 and DIALY_3, independent of the daily list
	/// length.
	/// </summary>
	public int GetDailyMissionCount() {
		return 3;
	}
	/// <summary>
	/// Index 0 to 2 selects the slot; it is valid only while its mission flag is '1' or '2', so a
	/// slot whose reward was taken ('3') reports false until a new mission is drawn.
	/// </summary>
	public bool IsDailyMissionValid(int index) {
		int idx = (int)MISSION_CLASS.DIALY + index;
		if (m_runningMission[idx].m_missionIndex != -1) {
			switch (m_dailyMissionFlag[m_runningMission[idx].m_missionIndex]) {
			case kFlagStarted:
			case kFlagFinished:
				return true;
			default:
				return false;
			}
		}
		else
			return false;
	}
	/// <summary>
	/// Casts DIALY plus index to a class, so an index above 2 would reach TUTORIAL or CHALLENGE
	/// instead.
	/// </summary>
	public CSMissionInfo GetDailyMissionInfo(int index) {
		int idx = (int)MISSION_CLASS.DIALY + index;
		return GetMissionInfo((MISSION_CLASS)idx);
	}
	
	public bool HasTutorialMission() {
		return m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionIndex != -1;
	}
	public CSMissionInfo GetTutorialMissionInfo() {
		return GetMissionInfo(MISSION_CLASS.TUTORIAL);
	}
	
	public int GetChallengeMissionCount() {
		return m_challengeMissionList.Length;
	}
	/// <summary>
	/// Indexes the challenge list directly rather than through a slot; an index at or past the end
	/// returns false.
	/// </summary>
	public bool IsChallengeMissionValid(int index) {
		if (index < m_challengeMissionFlag.Length) {
			return ((m_challengeMissionFlag[index] == CSMissionScript.kFlagStarted)
			     || (m_challengeMissionFlag[index] == CSMissionScript.kFlagFinished));
		} else {
			return false;
		}
	}
	public CSMissionInfo GetChallengeMissionInfo(int index) {
		return GetMissionInfo(MISSION_CLASS.CHALLENGE, index);
	}
	
	
	/// <summary>
	/// Builds a fresh info from the weekly fields, not from any mission list; preMission chooses
	/// the previous week over the current one.
	/// </summary>
	public CSMissionInfo GetWeeklyMissionInfo( bool preMission )
	{
		if (preMission)
		{
			if ( m_preWeekMissionRewardType == -1 )
				return null;
		}
		else
		{
			if ( m_weekMissionRewardType == -1 )
				return null;
		}
		
		CSMissionInfo missionInfo = new CSMissionInfo();
		missionInfo.m_missionClass = MISSION_CLASS.WEEKLY;
		missionInfo.m_descript = CSLocalizedStringScript.GetString(511);
		// Maps the stored type code: 0, 2 and 3 become items with enum 0, 1 and 2, 1 becomes coins
		// and 4 childhood coins; any other code leaves m_rewardClass at its default.
		switch ( preMission ? m_preWeekMissionRewardType : m_weekMissionRewardType )
		{
		case 0 : missionInfo.m_rewardClass = MISSION_REWARD.ITEM  ; missionInfo.m_rewardEnum = 0; break;
		case 2 : missionInfo.m_rewardClass = MISSION_REWARD.ITEM  ; missionInfo.m_rewardEnum = 1; break;
		case 3 : missionInfo.m_rewardClass = MISSION_REWARD.ITEM  ; missionInfo.m_rewardEnum = 2; break;
		case 1 : missionInfo.m_rewardClass = MISSION_REWARD.COIN       ; break;
		case 4 : missionInfo.m_rewardClass = MISSION_REWARD.CHILDHOODCOIN       ; break;
		}
		
		if (preMission)
		{
			// The previous week counts as completed once m_rwdObtain is set; the current week is
			// always reported incomplete, and m_missionIndex 0 or 1 tells the two apart.
			missionInfo.m_completed = ( m_rwdObtain != -1 )? true:false;
			missionInfo.m_rewardCount = m_preWeekMissionRewardCount;
			missionInfo.m_missionIndex = 0;
		}
		else
		{
			missionInfo.m_completed = false;
			missionInfo.m_rewardCount = m_weekMissionRewardCount;
			missionInfo.m_missionIndex = 1;
		}
		
		return missionInfo;
	}
	
	
	/// <summary>
	/// Grants the reward once and marks it collected (a repeated reply grants nothing); the
	/// tutorial advances to the next entry or clears its slot after the last.
	/// </summary>
	public void SetObtainMissionReward(CSMissionInfo missionInfo)
	{
		// Unlike ObtainMissionReward, this advances the tutorial from the info's own index m, and
		// an early return on an already collected reward also skips the progress reset and
		// UpdateMission.
		int m = missionInfo.m_missionIndex;
		switch(missionInfo.m_missionClass){
		case MISSION_CLASS.DIALY:
		case MISSION_CLASS.DIALY_2:
		case MISSION_CLASS.DIALY_3:
			if (m_dailyMissionFlag[m] == CSMissionScript.kFlagObtainReward) return;
			GetReward(m_dailyMissionList[m].m_reward);
			m_dailyMissionFlag[m] = CSMissionScript.kFlagObtainReward;
			CSFlurryEventHandler.Instance.MissionDaily_Finished(m);
			break;
		case MISSION_CLASS.TUTORIAL:
			if (m_tutorialMissionFlag[m] == CSMissionScript.kFlagObtainReward) return;
			GetReward(m_tutorialMissionList[m].m_reward);
			m_tutorialMissionFlag[m] = CSMissionScript.kFlagObtainReward;
			// Example with four tutorials: claiming m = 1 moves the slot to 2 and starts it if
			// still '0'; claiming m = 3 empties the slot.
			if (m < (m_tutorialMissionList.Length-1)) {
				
				m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionIndex = m+1;
				if (m_tutorialMissionFlag[m+1] == CSMissionScript.kFlagNone) {
					m_tutorialMissionFlag[m+1] = CSMissionScript.kFlagStarted;
					CSSendPacketScript.SendUpdateTask(2, (uint)m_tutorialMissionList[m+1].m_id, 1);
				}
			} else {
				m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionIndex = -1;
			}
			CSFlurryEventHandler.Instance.MissionDaily_Finished(m);
			break;
		case MISSION_CLASS.CHALLENGE:
			if (m_challengeMissionFlag[m] == CSMissionScript.kFlagObtainReward) return;
			GetReward(m_challengeMissionList[m].m_reward);
			m_challengeMissionFlag[m] = CSMissionScript.kFlagObtainReward;
			CSFlurryEventHandler.Instance.MissionChallenge_Finished( m );
			break;
		}
		// Runs for every class after the switch, daily included, so missionInfo.m_missionClass has
		// to be one of the five slot classes.
		m_runningMission[(int)missionInfo.m_missionClass].m_missionConditionProgress.Reset();
		UpdateMission(false);
	}
	
	/// <summary>
	/// Marks the reward collected without first checking the flag; daily slots keep their progress
	/// counters here, while tutorial and challenge slots reset them.
	/// </summary>
	public void ObtainMissionReward(CSMissionInfo missionInfo) {
		switch (missionInfo.m_missionClass) {
		case MISSION_CLASS.DIALY:
		case MISSION_CLASS.DIALY_2:
		case MISSION_CLASS.DIALY_3:
			GetReward(m_dailyMissionList[missionInfo.m_missionIndex].m_reward);
			m_dailyMissionFlag[missionInfo.m_missionIndex] = CSMissionScript.kFlagObtainReward;
			CSFlurryEventHandler.Instance.MissionDaily_Finished( missionInfo.m_missionIndex );
			break;
		case MISSION_CLASS.TUTORIAL:
			GetReward(m_tutorialMissionList[missionInfo.m_missionIndex].m_reward);
			m_tutorialMissionFlag[missionInfo.m_missionIndex] = CSMissionScript.kFlagObtainReward;
			
			// Advances from the running slot index rather than the info's index, so both must
			// point at the same tutorial. The next one is started only if it was not yet.
			if (m_runningMission[(int)missionInfo.m_missionClass].m_missionIndex < (m_tutorialMissionList.Length-1)) {
				m_runningMission[(int)missionInfo.m_missionClass].m_missionIndex++;
				int next = m_runningMission[(int)missionInfo.m_missionClass].m_missionIndex;
				if (m_tutorialMissionFlag[next] == CSMissionScript.kFlagNone) {
					m_tutorialMissionFlag[next] = CSMissionScript.kFlagStarted;
					CSSendPacketScript.SendUpdateTask(2, (uint)m_tutorialMissionList[next].m_id, 1);
				}
			} else {
				m_runningMission[(int)missionInfo.m_missionClass].m_missionIndex = -1;
			}
			m_runningMission[(int)missionInfo.m_missionClass].m_missionConditionProgress.Reset();
			// Reports the info's index, which is the tutorial just claimed, not the slot's
			// advanced index.
			CSFlurryEventHandler.Instance.MissionDaily_Finished( missionInfo.m_missionIndex );
			break;
		case MISSION_CLASS.CHALLENGE:
			GetReward(m_challengeMissionList[missionInfo.m_missionIndex].m_reward);
			m_challengeMissionFlag[missionInfo.m_missionIndex] = CSMissionScript.kFlagObtainReward;
			
			m_runningMission[(int)missionInfo.m_missionClass].m_missionConditionProgress.Reset();
			CSFlurryEventHandler.Instance.MissionChallenge_Finished( missionInfo.m_missionIndex );
			break;
		}
		
		UpdateMission(false);
	}
	
	public void CountExcellentPhoto() {
		m_isGetGoodPhoto = true;
		// Adds to every slot holding a mission. No method here assigns the challenge slot, so
		// challenges gain no progress this way, and an excellent photo also counts toward
		// great-photo goals through the sum in CheckMissionFinish.
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_getExcellentPhotoCount++;
			}
		}
	}
	/// <summary>
	/// Same fan-out as CountExcellentPhoto but into m_getGreatPhotoCount; both set m_isGetGoodPhoto
	/// for the per-play photo goal.
	/// </summary>
	public void CountGreatPhoto() {
		m_isGetGoodPhoto = true;
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_getGreatPhotoCount++;
			}
		}
	}
	
	/// <summary>
	/// Adds the amount, not 1, to each occupied slot; the total survives reloads because
	/// SaveMissionRecord stores m_spendCoins.
	/// </summary>
	public void CountSpendCoinsRecord(int coins) {
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_spendCoins += coins;
			}
		}
	}
	
	public void CountSpendChildhoodCoinsRecord(int childhoodCoins) {
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_spendChildhoodCoins += childhoodCoins;
			}
		}
	}
	
	/// <summary>
	/// Adds the given combo amount to each occupied slot; this total is not among the fields
	/// SaveMissionRecord stores.
	/// </summary>
	public void CountComboRecord(int combo) {
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_getComboCount += combo;
			}
		}
	}
	
	public void CountCoinRecord(int coins) {
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_getCoinCount += coins;
			}
		}
	}
	
	/// <summary>
	/// Score progress lives only in memory: SaveMissionRecord does not store m_getScore, so after
	/// LoadMissionRecord score goals restart from zero.
	/// </summary>
	public void CountScoreRecord(int score) {
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				m_runningMission[i].m_missionConditionProgress.m_getScore += score;
			}
		}
	}
	
	/// <summary>
	/// Only 2-star and 3-star ranks count; any other rank changes nothing. A 3-star run bumps only
	/// m_3StarCount, yet still counts toward 2-star goals through the sum in CheckMissionFinish.
	/// </summary>
	public void CountRankRecord(CSGlobalDefineScript.STARRNAK_TYPE rank) {
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			if (((m_runningMission[i].m_missionIndex) != -1) &&
				(m_runningMission[i].m_missionConditionProgress != null))
			{
				switch (rank) {
				case CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR:
					m_runningMission[i].m_missionConditionProgress.m_2StarCount++;
					break;
				case CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR:
					m_runningMission[i].m_missionConditionProgress.m_3StarCount++;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets a per-play flag that ClearGameplayTempData clears after the next UpdateMission(true).
	/// </summary>
	public void SetUploadFacebook() {
		m_isUploadFacebook = true;
	}
	
	/// <summary>
	/// Order matters: finish checks run while the per-play fields still hold the last run, then
	/// newly eligible entries start, then state is saved before ClearGameplayTempData wipes the
	/// per-play fields; the notification refresh comes last so it sees the final state.
	/// </summary>
	public void UpdateMission(bool isAfterGameplay) {
		UpdateMissionFinished(isAfterGameplay);
		UpdateMissionStartUp();
		SaveMissionRecord();
		
		if (isAfterGameplay)
			ClearGameplayTempData();
		
		CSAccessoryButtonPanelControlScript.RefreshMissionNotification();
	}
	
	/// <summary>
	/// Leaves the lists untouched; every flag becomes '0' and every slot -1 with zeroed progress
	/// and start day 0.
	/// </summary>
	private void ResetMissionRecord() {
		for (int i=0; i<m_dailyMissionFlag.Length; ++i) {
			m_dailyMissionFlag[i] = kFlagNone;
		}
		for (int i=0; i<m_tutorialMissionFlag.Length; ++i) {
			m_tutorialMissionFlag[i] = kFlagNone;
		}
		for (int i=0; i<m_challengeMissionFlag.Length; ++i) {
			m_challengeMissionFlag[i] = kFlagNone;
		}
		for (int i=0; i<(int)MISSION_CLASS.MAX_CLASS; ++i) {
			m_runningMission[i].m_missionIndex        = -1;
			m_runningMission[i].m_missionStartDay     = 0;
			m_runningMission[i].m_missionConditionProgress.Reset();
		}
	}
	
	/// <summary>
	/// For daily and tutorial the index argument is ignored and read from the slot; for challenge
	/// it is the list index. An empty slot or out-of-range index yields a CSMissionInfo with
	/// default fields rather than null.
	/// </summary>
	private CSMissionInfo GetMissionInfo(MISSION_CLASS missionClass, int index = -1) {
		int mc = (int)missionClass;
		
		MissionData[] missionList = null;
		Char[]        missionFlag = null;
		
		switch (missionClass) {
		case MISSION_CLASS.CHALLENGE:
			missionList = m_challengeMissionList;
			missionFlag = m_challengeMissionFlag;
			break;
		case MISSION_CLASS.TUTORIAL:
			missionList = m_tutorialMissionList;
			missionFlag = m_tutorialMissionFlag;
			index       = m_runningMission[mc].m_missionIndex;
			break;
		default:
			missionList = m_dailyMissionList;
			missionFlag = m_dailyMissionFlag;
			index = m_runningMission[mc].m_missionIndex;
			break;
		}
		
		CSMissionInfo info = new CSMissionInfo();
		if (index != -1) {
			if (index < missionList.Length) {
				info.m_missionClass = missionClass;
				info.m_missionIndex = index;
				// '2' and '3' both count as completed, so a collected reward still shows as done.
				info.m_completed    = ((missionFlag[index] >= kFlagFinished) ? true : false);
				
				info.m_missionId = missionList[index].m_id;
				info.m_descript  = missionList[index].m_descript;
				
				GetRewardData(info, missionList[index]);
			}
		}
		
		return info;
	}

	/// <summary>
	/// Mirrors the three flag strings into PlayerPrefs, rebuilds flags and slots, then runs
	/// UpdateMission(false), which saves again.
	/// </summary>
	public void LoadMissionRecord(String dailyMissionFlag, String tutorialMissionFlag, String challengeMissionFlag, int weekly) {
		PlayerPrefs.SetString("DailyMissionFlag", dailyMissionFlag);
		PlayerPrefs.SetString("TutorialMissionFlag", tutorialMissionFlag);
		PlayerPrefs.SetString("ChallengeMissionFlag", challengeMissionFlag);
		
		ResetMissionRecord();
		
		int i = 0;
		// Copies each char as given, then the following loop pads the rest with '0'; example: a
		// list of 5 and the string "12" gives '1','2','0','0','0'. The string may not be longer
		// than the list.
		if (!String.IsNullOrEmpty(dailyMissionFlag)) {
			for (i=0; i<dailyMissionFlag.Length; ++i) {
				m_dailyMissionFlag[i] = dailyMissionFlag[i];
			}
		}
		for (; i < m_dailyMissionFlag.Length; ++i) {
			m_dailyMissionFlag[i] = CSMissionScript.kFlagNone;
		}
		i = 0;
		if (!String.IsNullOrEmpty(tutorialMissionFlag)) {
			for (i=0; i<tutorialMissionFlag.Length; ++i) {
				m_tutorialMissionFlag[i] = tutorialMissionFlag[i];
			}
		}
		for (; i < m_tutorialMissionFlag.Length; ++i) {
			m_tutorialMissionFlag[i] = CSMissionScript.kFlagNone;
		}
		i = 0;
		if (!String.IsNullOrEmpty(challengeMissionFlag)) {
			for (i=0; i<challengeMissionFlag.Length; ++i) {
				m_challengeMissionFlag[i] = challengeMissionFlag[i];
			}
		}
		for (; i < m_challengeMissionFlag.Length; ++i) {
			m_challengeMissionFlag[i] = CSMissionScript.kFlagNone;
		}
		
		// Restores each daily and tutorial slot from PlayerPrefs keys built from the enum name,
		// such as DIALY_2MissionIndex; the challenge slot is skipped because SaveMissionRecord
		// does not write it.
		for (int m=0; m<(int)MISSION_CLASS.MAX_CLASS; ++m) {
			Char[] flags = null;
			
			switch (m) {
			case (int)MISSION_CLASS.DIALY:
			case (int)MISSION_CLASS.DIALY_2:
			case (int)MISSION_CLASS.DIALY_3:
				flags = m_dailyMissionFlag;
				break;
			case (int)MISSION_CLASS.TUTORIAL:
				flags = m_tutorialMissionFlag;
				break;
			case (int)MISSION_CLASS.CHALLENGE:
			default:
				continue;
			}
			
			String className = ((MISSION_CLASS)m).ToString();
			
			int missionIndex = PlayerPrefs.GetInt(className + "MissionIndex", -1);
			// A saved index is kept only if its mission was offered ('1' or higher) and, for the
			// tutorial, its reward is not yet collected; otherwise the slot is emptied and
			// refilled below.
			if (missionIndex != -1) {
				if ((flags[missionIndex] > kFlagNone) &&
					(!((m == (int)MISSION_CLASS.TUTORIAL) && (flags[missionIndex] >= kFlagObtainReward)))) {
					
					m_runningMission[m].m_missionIndex = missionIndex;
					// Seven progress counters are restored along with the start day; score and
					// combo progress are not among them and stay zero.
					m_runningMission[m].m_missionStartDay                                        = PlayerPrefs.GetInt(className + "MissionStartDay");
					m_runningMission[m].m_missionConditionProgress.m_getCoinCount                = PlayerPrefs.GetInt(className + "MissionGetCoinCount");
					m_runningMission[m].m_missionConditionProgress.m_getGreatPhotoCount          = PlayerPrefs.GetInt(className + "MissionGetGreatPhotoCount");
					m_runningMission[m].m_missionConditionProgress.m_getExcellentPhotoCount      = PlayerPrefs.GetInt(className + "MissionGetExcellentPhotoCount");
					m_runningMission[m].m_missionConditionProgress.m_spendCoins                  = PlayerPrefs.GetInt(className + "MissionSpendCoins");
					m_runningMission[m].m_missionConditionProgress.m_spendChildhoodCoins         = PlayerPrefs.GetInt(className + "MissionSpendChildhoodCoins");
					m_runningMission[m].m_missionConditionProgress.m_2StarCount                  = PlayerPrefs.GetInt(className + "Mission2StarCount");
					m_runningMission[m].m_missionConditionProgress.m_3StarCount                  = PlayerPrefs.GetInt(className + "Mission3StarCount");
					continue;
				} else {
					m_runningMission[m].m_missionIndex = -1;
				}
			} else {
				m_runningMission[m].m_missionIndex = -1;
			}
			
			// An empty slot is refilled only after the tutorial step reaches END; before that,
			// daily and tutorial slots stay -1.
			switch (m) {
			case (int)MISSION_CLASS.DIALY:
			case (int)MISSION_CLASS.DIALY_2:
			case (int)MISSION_CLASS.DIALY_3:
				if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END)
				{
					GetRandomDailyMission((MISSION_CLASS)m);
				}
				
				break;
			case (int)MISSION_CLASS.TUTORIAL:
				if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END)
				{
					GetTutorialMission();
				}
				break;
			}
		}
			

		UpdateMission(false);
	}
	
	/// <summary>
	/// Writes the same keys LoadMissionRecord reads: three flag strings and, for each daily and
	/// tutorial slot, its index, start day and seven counters.
	/// </summary>
	public void SaveMissionRecord() {
		
		PlayerPrefs.SetString("DailyMissionFlag", new String(m_dailyMissionFlag));
		PlayerPrefs.SetString("TutorialMissionFlag", new String(m_tutorialMissionFlag));
		PlayerPrefs.SetString("ChallengeMissionFlag", new String(m_challengeMissionFlag));
		
		for (int m=0; m<(int)MISSION_CLASS.MAX_CLASS; ++m) {
			if (m == (int)MISSION_CLASS.CHALLENGE) {
				continue;
			}
			
			String className = ((MISSION_CLASS)m).ToString();
			PlayerPrefs.SetInt(className + "MissionIndex", m_runningMission[m].m_missionIndex);
			PlayerPrefs.SetInt(className + "MissionStartDay", m_runningMission[m].m_missionStartDay);
			
			PlayerPrefs.SetInt(className + "MissionGetCoinCount", m_runningMission[m].m_missionConditionProgress.m_getCoinCount);
			PlayerPrefs.SetInt(className + "MissionGetGreatPhotoCount", m_runningMission[m].m_missionConditionProgress.m_getGreatPhotoCount);
			PlayerPrefs.SetInt(className + "MissionGetExcellentPhotoCount", m_runningMission[m].m_missionConditionProgress.m_getExcellentPhotoCount);
			PlayerPrefs.SetInt(className + "MissionSpendCoins", m_runningMission[m].m_missionConditionProgress.m_spendCoins);
			PlayerPrefs.SetInt(className + "MissionSpendChildhoodCoins", m_runningMission[m].m_missionConditionProgress.m_spendChildhoodCoins);
			PlayerPrefs.SetInt(className + "Mission2StarCount", m_runningMission[m].m_missionConditionProgress.m_2StarCount);
			PlayerPrefs.SetInt(className + "Mission3StarCount", m_runningMission[m].m_missionConditionProgress.m_3StarCount);
		}
	}
	
	/// <summary>
	/// Scans the list in order and starts every '0' entry whose start condition now holds,
	/// reporting it with SendUpdateTask(type, id, 1), where type is 1 daily, 2 tutorial, 3
	/// challenge. Daily flags mark the pool that slots draw from; this does not assign a daily
	/// slot.
	/// </summary>
	private void UpdateMissionStartUp(MISSION_CLASS mc, MissionData[] missionList, Char[] missionFlag) {
		int idx = 0;
		foreach (MissionData mission in missionList) {
			
			// The tutorial scan stops at the first finished entry, so later tutorials wait until
			// that reward is claimed.
			if ((mc == MISSION_CLASS.TUTORIAL) &&
				(missionFlag[idx] == kFlagFinished))
			{
				return;
			}
			if ((missionFlag[idx] == kFlagNone) && 
				CheckMissionStart(mission.m_startCondition))
			{
				missionFlag[idx] = CSMissionScript.kFlagStarted;
				
				switch (mc) {
				case MISSION_CLASS.DIALY:
				case MISSION_CLASS.DIALY_2:
				case MISSION_CLASS.DIALY_3:
					CSSendPacketScript.SendUpdateTask(1, (uint)mission.m_id, 1);
					break;
				case MISSION_CLASS.TUTORIAL:
					// A starting tutorial takes the slot and ends the scan, so at most one starts
					// per call; the last list entry is flagged here but not given the slot.
					if (idx < (m_tutorialMissionFlag.Length - 1)) {
						m_runningMission[(int)mc].m_missionIndex = idx;
						m_runningMission[(int)mc].m_missionStartDay = 0;
						m_runningMission[(int)mc].m_missionConditionProgress.Reset();
						
						CSSendPacketScript.SendUpdateTask(2, (uint)mission.m_id, 1);
						return;
					}
					break;
				case MISSION_CLASS.CHALLENGE:
					CSSendPacketScript.SendUpdateTask(3, (uint)mission.m_id, 1);
					break;
				}
			}
			
			++idx;
		}
	}
	/// <summary>
	/// Daily classes share one list and flag array, so the DIALY_2 and DIALY_3 passes only find
	/// entries the first pass left at '0'.
	/// </summary>
	private void UpdateMissionStartUp() {
		UpdateMissionStartUp( MISSION_CLASS.DIALY     , m_dailyMissionList    , m_dailyMissionFlag    );
		UpdateMissionStartUp( MISSION_CLASS.DIALY_2   , m_dailyMissionList    , m_dailyMissionFlag    );
		UpdateMissionStartUp( MISSION_CLASS.DIALY_3   , m_dailyMissionList    , m_dailyMissionFlag    );
		UpdateMissionStartUp( MISSION_CLASS.TUTORIAL  , m_tutorialMissionList , m_tutorialMissionFlag );
		UpdateMissionStartUp( MISSION_CLASS.CHALLENGE , m_challengeMissionList, m_challengeMissionFlag);
	}
	
	/// <summary>
	/// Challenges are checked across the whole list with no progress record; other classes check
	/// only the mission in their slot, first starting it if its flag is still '0', then finishing
	/// it against the slot's progress.
	/// </summary>
	private void UpdateMissionFinished(bool isAfterGameplay, MISSION_CLASS mc, MissionData[] missionList, Char[] missionFlag) {
		
		if (mc == MISSION_CLASS.CHALLENGE) {
			int idx = 0;
			foreach (MissionData mission in missionList) {
				
				if ((missionFlag[idx] == kFlagStarted) &&
				    CheckMissionFinish(isAfterGameplay, mc, mission.m_finishCondition))
				{
					// Reports the finish with state 2 so the server sees the same '1' to '2' step
					// as the local flag.
					missionFlag[idx] = CSMissionScript.kFlagFinished;
					CSSendPacketScript.SendUpdateTask(3, (uint)mission.m_id, 2);
				}
				
				++idx;
			}
		}
		else {
			int idx = m_runningMission[(int)mc].m_missionIndex;
			// Flags '2' and '3' are skipped, so each finished mission is reported once.
			if ((idx != -1) && (missionFlag[idx] < kFlagFinished) &&
				(missionList != null) && (idx<missionList.Length))
			{
				MissionData mission = missionList[idx];
				
				switch (missionFlag[idx]) {
				case kFlagNone:
					if (CheckMissionStart(mission.m_startCondition)) {
						missionFlag[idx] = CSMissionScript.kFlagStarted;
						switch (mc) {
						case MISSION_CLASS.DIALY:
						case MISSION_CLASS.DIALY_2:
						case MISSION_CLASS.DIALY_3:
							CSSendPacketScript.SendUpdateTask(1, (uint)mission.m_id, 1);
							break;
						case MISSION_CLASS.TUTORIAL:
							CSSendPacketScript.SendUpdateTask(2, (uint)mission.m_id, 1);
							break;
						case MISSION_CLASS.CHALLENGE:
							CSSendPacketScript.SendUpdateTask(3, (uint)mission.m_id, 1);
							break;
						}
					}
					break;
				case kFlagStarted:
					if (CheckMissionFinish(isAfterGameplay, mc, mission.m_finishCondition,
						m_runningMission[(int)mc].m_missionConditionProgress)) {
						missionFlag[idx] = CSMissionScript.kFlagFinished;
					
						switch (mc) {
						case MISSION_CLASS.DIALY:
						case MISSION_CLASS.DIALY_2:
						case MISSION_CLASS.DIALY_3:
							CSSendPacketScript.SendUpdateTask(1, (uint)mission.m_id, 2);
							break;
						case MISSION_CLASS.TUTORIAL:
							CSSendPacketScript.SendUpdateTask(2, (uint)mission.m_id, 2);
							break;
						case MISSION_CLASS.CHALLENGE:
							CSSendPacketScript.SendUpdateTask(3, (uint)mission.m_id, 2);
							break;
						}
					}
					break;
				}
			}
		}
	}
	private void UpdateMissionFinished(bool isAfterGameplay) {
		UpdateMissionFinished(isAfterGameplay, MISSION_CLASS.DIALY    , m_dailyMissionList    , m_dailyMissionFlag);
		UpdateMissionFinished(isAfterGameplay, MISSION_CLASS.DIALY_2  , m_dailyMissionList    , m_dailyMissionFlag);
		UpdateMissionFinished(isAfterGameplay, MISSION_CLASS.DIALY_3  , m_dailyMissionList    , m_dailyMissionFlag);
		UpdateMissionFinished(isAfterGameplay, MISSION_CLASS.TUTORIAL , m_tutorialMissionList , m_tutorialMissionFlag);
		UpdateMissionFinished(isAfterGameplay, MISSION_CLASS.CHALLENGE, m_challengeMissionList, m_challengeMissionFlag);
	}
	
	/// <summary>
	/// Conditions combine as AND and stop at the first failure: dependency, then scene owned, level
	/// unlocked and best rank, then the lock scene.
	/// </summary>
	private bool CheckMissionStart(MissionStartCondition cond) {
		if (cond.m_depandOnMission != 0) {
			if (!CheckDepandMissionValid(cond.m_depandOnMission))
				return false;
		}
		
		CSSaveDataScript.CSThemeSceneSaveData[] saveData = CSSaveDataScript.m_ThemeSceneSaveData;
		
		if (cond.m_scene != MISSION_SCENE.NONE) {
			if (!saveData[(int)cond.m_scene].m_IsBuy) {
				return false;
			}
			if (cond.m_level != MISSION_LEVEL.NONE) {
				// Levels are 1-based in the enum: LV_1 reads m_LevelUnLock[0].
				if (!saveData[(int)cond.m_scene].m_LevelUnLock[(int)cond.m_level-1]) {
					return false;
				}
				// Example: m_rank STAR_2 gives 2 - 1 = 1, so the best rank saved for that level
				// must be 0 or 1.
				if ((cond.m_rank != MISSION_RANK.NONE) &&
					(!((int)saveData[(int)cond.m_scene].m_BestRank[(int)cond.m_level-1] <= (int)cond.m_rank-1)))
				{
					return false;
				}
			}
		}
		else {
			// Without a scene the level is ignored and the rank goal passes if any level of any
			// scene has a best rank at or below m_rank - 1.
			if (cond.m_rank != MISSION_RANK.NONE) {
				bool isFound = false;
				for (int i=0; i<saveData.Length; ++i) {
					for (int j=0; j<saveData[i].m_BestRank.Length; ++j) {
						if ((int)saveData[i].m_BestRank[j] <= (int)cond.m_rank-1) {
							isFound = true;
						}
					}
				}
				if (!isFound) {
					return false;
				}
			}
		}
		
		// The mission is withheld once the lock scene has been bought, even when every other
		// condition holds.
		if ((cond.m_lockScene != MISSION_SCENE.NONE) && 
			saveData[(int)cond.m_lockScene].m_IsBuy)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// cond is the authored goal and cond2 the slot's accumulated progress; with cond2 null only
	/// the per-play checks run. Every per-play check also fails when isAfterGameplay is false, so
	/// such missions finish only from UpdateMission(true).
	/// </summary>
	private bool CheckMissionFinish(bool isAfterGameplay
	                              , MISSION_CLASS mc
	                              , MissionFinishCondition cond
	                              , MissionFinishCondition cond2 = null) {
		// Stage-only goals need no play: they pass as soon as the scene is owned and, if set, the
		// level unlocked.
		if (IsOnlyCheckStage(cond)) {
			CSSaveDataScript.CSThemeSceneSaveData[] saveData = CSSaveDataScript.m_ThemeSceneSaveData;
			
			if (cond.m_scene != MISSION_SCENE.NONE) {
				if (!saveData[(int)cond.m_scene].m_IsBuy) {
					return false;
				}
				if ((cond.m_level != MISSION_LEVEL.NONE) &&
					!saveData[(int)cond.m_scene].m_LevelUnLock[(int)cond.m_level-1])
				{
					return false;
				}
			}
			return true;
		}
		
		// Scene and level must equal the scene last selected in CSSelectScript, so the play has to
		// happen on that exact stage.
		if (cond.m_scene != MISSION_SCENE.NONE) {
			if ((cond.m_scene != (MISSION_SCENE)CSSelectScript.m_SelectScene.m_SceneType)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_level != MISSION_LEVEL.NONE) {
			if ((cond.m_level != (MISSION_LEVEL)CSSelectScript.m_SelectScene.m_SceneLevel)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_rank != MISSION_RANK.NONE) {
			// Passes when the play's rank is the target or better, with the same m_rank-1 offset
			// as the start check (STAR_3 needs RANK_3STAR).
			if (((int)cond.m_rank-1 < (int)CSSaveDataScript.m_GameplayRank)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		// m_time is scaled by 1000 before the comparison; example: 90 fails once m_GameplayTime
		// exceeds 90000.
		if (cond.m_time != 0.0f) {
			if (((cond.m_time * 1000.0f) < CSSaveDataScript.m_GameplayTime)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_getGoodPhoto) {
			if ((!m_isGetGoodPhoto) || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_getComboCount > 0) {
			if ((cond.m_getComboCount > CSSaveDataScript.m_GameplayCombo)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_getItemCount > 0) {
			if ((cond.m_getItemCount > m_getItemCount)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		// This goal is an upper limit: with a limit of 3, two hits pass and three fail.
		if (cond.m_hitObstacleCount > 0) {
			if (((cond.m_hitObstacleCount) <= m_hitObstacleCount)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_cannotUseItem) {
			if ((CSSaveDataScript.m_GameplayUseItem)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_uploadFacebook) {
			if (!m_isUploadFacebook
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		
		// Example: BIKINI_05 minus BIKINI_01 is 4, which must equal the selected bikini's
		// m_BikiniType.
		if (cond.m_useBikiniType != MISSION_REWARD_BIKINI.NONE) {
			if ((cond.m_useBikiniType - MISSION_REWARD_BIKINI.BIKINI_01 != (int)CSSelectScript.m_SelectBikini.m_BikiniType)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		if (cond.m_useSwimringType != MISSION_REWARD_SWIMRING.NONE) {
			if ((cond.m_useSwimringType - MISSION_REWARD_SWIMRING.SWIMRING_01 != (int)CSSelectScript.m_SelectSwimring.m_SwimringType)
			    || !isAfterGameplay)
			{
				return false;
			}
		}
		// The required count is compared only with the counter of the named item; uses of other
		// items do not count.
		if (cond.m_useItemType != MISSION_REWARD_ITEM.NONE) {
			if (cond.m_useItemType == MISSION_REWARD_ITEM.MAGNETE) {
				if ((cond.m_useItemCount > m_magneticUseCount)
				    || !isAfterGameplay)
				{
					return false;
				}
			}
			if (cond.m_useItemType == MISSION_REWARD_ITEM.BUBBLE) {
				if ((cond.m_useItemCount > m_bubbleUseCount)
				    || !isAfterGameplay)
				{
					return false;
				}
			}
			if (cond.m_useItemType == MISSION_REWARD_ITEM.WING) {
				if ((cond.m_useItemCount > m_wingUseCount)
				    || !isAfterGameplay)
				{
					return false;
				}
			}
		}
		// Cumulative goals compare against the slot's progress, and a goal of 0 is skipped.
		// Great-photo goals accept great plus excellent, and 2-star goals accept 2-star plus
		// 3-star: with two 2-star runs and one 3-star run, a goal of 3 passes.
		if (cond2 != null) {
			if ((cond.m_getCoinCount > 0)
			  &&(cond.m_getCoinCount > cond2.m_getCoinCount))
			{
				return false;
			}
			if ((cond.m_getScore > 0)
			  &&(cond.m_getScore > cond2.m_getScore))
			{
				return false;
			}
			if ((cond.m_spendCoins > 0)
			  &&(cond.m_spendCoins > cond2.m_spendCoins))
			{
				return false;
			}
			if ((cond.m_spendChildhoodCoins > 0)
			  &&(cond.m_spendChildhoodCoins > cond2.m_spendChildhoodCoins))
			{
				return false;
			}
			if ((cond.m_getGreatPhotoCount > 0)
			  &&(cond.m_getGreatPhotoCount > cond2.m_getGreatPhotoCount + cond2.m_getExcellentPhotoCount))
			{
				return false;
			}
			if ((cond.m_getExcellentPhotoCount > 0)
			  &&(cond.m_getExcellentPhotoCount > cond2.m_getExcellentPhotoCount))
			{
				return false;
			}
			if ((cond.m_2StarCount > 0)
			  &&(cond.m_2StarCount > cond2.m_2StarCount + cond2.m_3StarCount))
			{
				return false;
			}
			if ((cond.m_3StarCount > 0)
			  &&(cond.m_3StarCount > cond2.m_3StarCount))
			{
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// True only when a scene or level is set and every other field is at NONE, zero or false.
	/// Example: SEAPARK with LV_2 alone is stage-only; adding m_getScore 1000 is not; scene and
	/// level both NONE is never stage-only.
	/// </summary>
	private bool IsOnlyCheckStage(MissionFinishCondition cond) {
		if (((cond.m_scene      == MISSION_SCENE.NONE)
		   &&(cond.m_level      == MISSION_LEVEL.NONE)
		   )
		   ||
		    (!(cond.m_rank       == MISSION_RANK.NONE)
		    || (cond.m_time       != 0.0f)
		    ||(cond.m_2StarCount != 0)
		    ||(cond.m_3StarCount != 0)
		    ||(cond.m_hitObstacleCount != 0)
		    ||(cond.m_getItemCount != 0)
		    ||(cond.m_getCoinCount != 0)
		    ||(cond.m_getComboCount != 0)
		    ||(cond.m_getGreatPhotoCount != 0)
		    ||(cond.m_getExcellentPhotoCount != 0)
		    ||(cond.m_getScore != 0)
			||(cond.m_spendCoins != 0)
			||(cond.m_spendChildhoodCoins != 0)
		    ||(cond.m_useItemType != MISSION_REWARD_ITEM.NONE)
		    ||(cond.m_useSwimringType != MISSION_REWARD_SWIMRING.NONE)
		    ||(cond.m_useBikiniType != MISSION_REWARD_BIKINI.NONE)
		    ||(cond.m_buyItemType != MISSION_REWARD_ITEM.NONE)
		    ||(cond.m_buySwimringType != MISSION_REWARD_SWIMRING.NONE)
		    ||(cond.m_buyBikiniType != MISSION_REWARD_BIKINI.NONE)
		    ||(cond.m_cannotUseItem != false)
		    ||(cond.m_enterPhotoMode != false)
		    ||(cond.m_getGoodPhoto != false)
		    ||(cond.m_uploadFacebook != false)
		    ||(cond.m_photoAndRefereeAreAttribTheSame != false)))
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns 1 when the first entry with that id is finished or collected, 0 when it exists in
	/// any other state, -1 when the id is absent from this list.
	/// </summary>
	private int CheckDepandMissionValid(int depandId, MissionData[] missionList, Char[]  missionFlag) {
		for (int i=0; i<missionList.Length; ++i) {
			if (missionList[i].m_id == depandId) {
				if ((missionFlag[i] == CSMissionScript.kFlagFinished) ||
				    (missionFlag[i] == CSMissionScript.kFlagObtainReward))
				{
					return 1;
				} else {
					return 0;
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// Searches daily, tutorial, then challenge and stops at the first list containing the id; an
	/// id found in none counts as satisfied.
	/// </summary>
	private bool CheckDepandMissionValid(int depandId) {
		int ret = CheckDepandMissionValid(depandId, m_dailyMissionList    , m_dailyMissionFlag    );
		if (ret != -1)
			return (ret == 1) ? true : false;
		ret = CheckDepandMissionValid(depandId, m_tutorialMissionList , m_tutorialMissionFlag );
		if (ret != -1)
			return (ret == 1) ? true : false;
		ret = CheckDepandMissionValid(depandId, m_challengeMissionList, m_challengeMissionFlag);
		if (ret != -1)
			return (ret == 1) ? true : false;
		
		return true;
	}
	
	/// <summary>
	/// Fills the display fields from the first non-empty reward in the order item, swimring,
	/// bikini, childhood coins, coins; m_rewardEnum is the type minus 1. A reward with nothing set
	/// leaves the info's defaults.
	/// </summary>
	private void GetRewardData(CSMissionInfo missionInfo, MissionData mission) {
		
		if (mission.m_reward.m_itemType != MISSION_REWARD_ITEM.NONE) {
			
			missionInfo.m_rewardClass = MISSION_REWARD.ITEM;
			missionInfo.m_rewardEnum  = (int)mission.m_reward.m_itemType-1;
			missionInfo.m_rewardCount = mission.m_reward.m_itemCount;	
		}
		else if (mission.m_reward.m_swimringType != MISSION_REWARD_SWIMRING.NONE) {
			
			missionInfo.m_rewardClass = MISSION_REWARD.SWIMRING;
			missionInfo.m_rewardEnum  = (int)mission.m_reward.m_swimringType -1;
			missionInfo.m_rewardCount = mission.m_reward.m_swimringCount;	
		}
		else if (mission.m_reward.m_bikiniType != MISSION_REWARD_BIKINI.NONE) {
			missionInfo.m_rewardClass = MISSION_REWARD.BIKINI;
			missionInfo.m_rewardEnum  = (int)mission.m_reward.m_bikiniType-1;
			missionInfo.m_rewardCount = mission.m_reward.m_bikiniCount;	
		}
		else if (mission.m_reward.m_childhoodCoins != 0) {
			missionInfo.m_rewardClass = MISSION_REWARD.CHILDHOODCOIN;
			missionInfo.m_rewardCount = mission.m_reward.m_childhoodCoins;	
		}
		else if (mission.m_reward.m_coins != 0) {
			missionInfo.m_rewardClass = MISSION_REWARD.COIN;
			missionInfo.m_rewardCount = mission.m_reward.m_coins;	
		}
	}
	/// <summary>
	/// Grants one reward field: a positive bikini or swimring count adds to the stored count, zero
	/// or less sets it to -1. Once the stored count is -1 that branch no longer matches, so
	/// evaluation falls to the next field in the chain.
	/// </summary>
	private void GetReward(MissionReward reward) {
		if (reward != null) {
			if ((reward.m_bikiniType != MISSION_REWARD_BIKINI.NONE) &&
			    (CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_bikiniType - 1].m_Count != -1)) {
				if (reward.m_bikiniCount > 0) {
					CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_bikiniType - 1].m_Count += reward.m_bikiniCount;
				}
				else{
					CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_bikiniType - 1].m_Count = -1;
				}
				CSSaveDataScript.SaveBikini();
			}
			else if ((reward.m_swimringType != MISSION_REWARD_SWIMRING.NONE) &&
			         (CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_swimringType - 1].m_Count != -1)) {
				if (reward.m_swimringCount > 0) {
					CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_swimringType - 1].m_Count += reward.m_swimringCount;
				}
				else {
					CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_swimringType - 1].m_Count = -1;
				}
				CSSaveDataScript.SaveSwimring();
			}
			else if (reward.m_itemType != MISSION_REWARD_ITEM.NONE) {
				CSSaveDataScript.m_ItemSaveArray[(int)reward.m_itemType - 1].m_Count += reward.m_itemCount;
				CSSaveDataScript.SaveItem();
			}
			else if (reward.m_childhoodCoins != 0) {
				CSSaveDataScript.m_TotalChildhoodCoins += reward.m_childhoodCoins;
				CSSaveDataScript.SaveCoins();
			}
			else if (reward.m_coins != 0) {
				CSSaveDataScript.m_TotalCoins += reward.m_coins;
				CSSaveDataScript.SaveCoins();
			}
		}
	}
	
	/// <summary>
	/// Both passes skip the last tutorial entry. The first resumes the earliest entry already '1'
	/// or '2'; otherwise the second takes the earliest '0' entry and reports it with
	/// SendUpdateTask(2, id, 1). If neither finds one, the slot is left unchanged.
	/// </summary>
	private void GetTutorialMission() {

		for (int i=0; i<m_tutorialMissionFlag.Length - 1; ++i) {
			if ((m_tutorialMissionFlag[i] == CSMissionScript.kFlagStarted)
			 || (m_tutorialMissionFlag[i] == CSMissionScript.kFlagFinished))
			{
				m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionIndex = i;
				m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionConditionProgress.Reset();
				return;
			}
		}
		for (int i=0; i<m_tutorialMissionFlag.Length - 1; ++i) {
			if (m_tutorialMissionFlag[i] != CSMissionScript.kFlagNone) {
				continue;
			}
			m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionIndex = i;
			m_runningMission[(int)MISSION_CLASS.TUTORIAL].m_missionConditionProgress.Reset();
			
			MissionData mData = m_tutorialMissionList[i];
			CSSendPacketScript.SendUpdateTask(2, (uint)mData.m_id, 1);
			
			break;
		}
	}
	
	/// <summary>
	/// Non-daily classes are ignored. A successful pick gives the slot the index, cleared progress
	/// and today's day number; with no candidate the slot keeps its previous mission and start day,
	/// and the due-date loop tries again ten seconds later.
	/// </summary>
	private void GetRandomDailyMission(MISSION_CLASS missionClass) {
		if (!(((int)missionClass >= (int)MISSION_CLASS.DIALY)
		     &&((int)missionClass <= (int)MISSION_CLASS.DIALY_3)))
		{
			return;
		}
		
		int missionIndex = GetCanAcceptDailyMissionIndex();
		if(missionIndex != -1)
		{
			int mc = (int)missionClass;
			m_runningMission[mc].m_missionConditionProgress.Reset();
			m_runningMission[mc].m_missionIndex = missionIndex;
			m_runningMission[mc].m_missionStartDay  = ((int)(DateTime.Now.Ticks / kTicksPreDay));
				
			if (m_dailyMissionFlag[missionIndex] == kFlagNone) {
				m_dailyMissionFlag[missionIndex] = kFlagStarted;
				
				MissionData mission = m_dailyMissionList[missionIndex];
				CSSendPacketScript.SendUpdateTask(1, (uint)mission.m_id, 1);
			}
		}
	}
	
	//find valid daily mission slot
	private int GetCanAcceptDailyMissionIndex()
	{
		//if there is no daily missions, return
		if(m_dailyMissionList.Length < 1)
			return -1;
		
		// A new pick never repeats a mission already offered in another daily slot.
		int sameMissionOne = m_runningMission[(int)MISSION_CLASS.DIALY].m_missionIndex;
		int sameMissionTwo = m_runningMission[(int)MISSION_CLASS.DIALY_2].m_missionIndex;
		int sameMissionThree = m_runningMission[(int)MISSION_CLASS.DIALY_3].m_missionIndex;
		// Empty slots contribute group 0, which never excludes anything because candidates in
		// group 0 skip the group test.
		int sameGroupOne = (sameMissionOne != -1) ? m_dailyMissionList[sameMissionOne].m_group : 0;
		int sameGroupTwo = (sameMissionTwo != -1) ? m_dailyMissionList[sameMissionTwo].m_group : 0;
		int sameGroupThree = (sameMissionThree != -1) ? m_dailyMissionList[sameMissionThree].m_group : 0;
		// First pass takes the lowest index that is not in a slot, not in a slot's nonzero group,
		// and is started or finished; only when none qualifies does the random probe run.
		for(int i = 0; i<m_dailyMissionFlag.Length; i++)
		{
			if(i==sameMissionOne ||
			      i == sameMissionTwo ||
			      i == sameMissionThree)
			{
				continue;
			}
			
			int group = m_dailyMissionList[i].m_group;
			if(0 != group &&
			   (group == sameGroupOne ||
			     group == sameGroupTwo ||
			     group == sameGroupThree))
			{
				continue;
			}
			
			if(CSMissionScript.kFlagNone == m_dailyMissionFlag[i] ||
			   CSMissionScript.kFlagObtainReward == m_dailyMissionFlag[i])
			{
				continue;
			}
			
			return i;
		}
		
		// Walks forward from a random start and wraps at the end; with 5 missions starting at 3 it
		// visits 3, 4, 0, 1, 2, and coming back to the start returns -1.
		int index = UnityEngine.Random.Range(0, m_dailyMissionList.Length);
		int first = index;
		while(CSMissionScript.kFlagNone == m_dailyMissionFlag[index] ||
			CSMissionScript.kFlagObtainReward == m_dailyMissionFlag[index] ||
			sameMissionOne == index ||
			sameMissionTwo == index ||
			sameMissionThree == index ||
		     (
				0 != m_dailyMissionList[index].m_group &&
				(sameGroupOne == m_dailyMissionList[index].m_group || 
				sameGroupTwo == m_dailyMissionList[index].m_group ||
				sameGroupThree == m_dailyMissionList[index].m_group)
		      )
		     )
		{
			index = (index + 1)%m_dailyMissionList.Length;
			
			if(index == first)
			{
				return -1;
			}
		}
			
		return index;
	}

	/// <summary>
	/// Polls every 10 seconds for as long as the component runs the coroutine, and does nothing
	/// until the tutorial step is END. Day numbers come from DateTime.Now, so slots roll over at
	/// local midnight.
	/// </summary>
	private IEnumerator CheckDailyMissionDueDate() {
		while (true) {
			if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END)
			{
				// Covers only the three daily classes.
				for (int i=(int)MISSION_CLASS.DIALY; i<=(int)MISSION_CLASS.DIALY_3; ++i) {
					if (m_runningMission[i].m_missionIndex != -1) {
						int currentDay = ((int) (DateTime.Now.Ticks / kTicksPreDay));
						int startDay = m_runningMission[i].m_missionStartDay;
						
						// The slot is left alone on its start day, and while the start day lies
						// ahead (clock moved back); it is redrawn once a later day arrives.
						if((currentDay - startDay)<= 0){
					
						}
						else
						{
							// Example: start day 738000 and current day 738001 differ by 1, so the
							// slot is redrawn; the new pick excludes the slot's current mission.
							GetRandomDailyMission( (MISSION_CLASS)i );
						}
					} else if (m_tutorialMissionFlag[0] >= CSMissionScript.kFlagFinished) {
						// An empty daily slot is filled only once the first tutorial entry is
						// finished or collected.
						GetRandomDailyMission( (MISSION_CLASS)i );
					}
				}
			}
			yield return new WaitForSeconds( 10.0f );
		}
	}
}
