/*
 * Holds the game's save state in static fields and moves it between memory, Unity PlayerPrefs and
 * server-restore calls. Awake allocates every per-item and per-scene array with defaults. Start
 * then calls the Load methods in a fixed order. Gameplay code changes the statics and calls the
 * matching Save method. Restore methods apply server-sent values, usually strings with one
 * character per slot. Many PlayerPrefs reads and writes happen only when the private flag
 * m_saveToLocal is true. Others, such as options, review state, finished count and per-level
 * records, are always written.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CSSaveDataScript : MonoBehaviour
{
	/// <summary>
	/// Persisted by SaveOptions and LoadOptions as the integer keys "Music Enable", "Sound Enable"
	/// and "Accelerometer Enable", where 1 means on.
	/// </summary>
	[Serializable]
	public class CSOptionSaveData
	{
		public bool m_MusicOn;
		public bool m_SoundOn;
		public bool m_UseAccelerometer;
	}
	
	/// <summary>
	/// One entry per theme scene, indexed by the SCENE_TYPE value. Every array is allocated in
	/// Awake with length 4, one slot per level of that scene. The Save and Load methods write each
	/// slot under the scene name plus a field word plus the level digit, for example the scene name
	/// followed by "Score2".
	/// </summary>
	[Serializable]
	public class CSThemeSceneSaveData
	{
		public bool m_IsBuy;
		public bool[] m_LevelUnLock;
		public CSGlobalDefineScript.STARRNAK_TYPE[] m_BestRank;
		public bool[] m_IsFinishFirst;
		public int[] m_BestScore;
		public float[] m_BestTime;
		public int[] m_BestCombo;
		public int[] m_BestCoin;
	}

	[Serializable]
	public class CSBikiniSaveData
	{
		public int m_Count;
	}

	[Serializable]
	public class CSSwimringSaveData
	{
		public int m_Count;
	}

	[Serializable]
	public class CSAngelSaveData
	{
		public int m_Count;
	}

	[Serializable]
	public class CSItemSaveData
	{
		public int m_Count;
	}

	[Serializable]
	public class CSCollectRewardSaveData
	{
		public bool m_SilverRewardGet;
		public bool m_GoldRewardGet;
	}

	/// <summary>
	/// Per-run results, reset together by ClearGameplayData.
	/// </summary>
	public static int m_GameplayGold = 0;
	public static int m_GameplayCombo = 0;
	public static int m_GameplayMaxCombo = 0;
	public static int m_GameplayScore = 0;
	public static int m_GameplayDistance = 0;
	public static float m_GameplayTime = 0f;
	public static int m_GameplayPhotoPluse = 0;
	public static int m_GameplaySceneTotalGold = 0;
	public static bool m_GameplayUseItem = false;
	public static int m_GameplayReward = 0;
	public static CSGlobalDefineScript.STARRNAK_TYPE m_GameplayRank = CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR;

	public static bool m_ReviewDone = false;
	public static int m_FinishedCount = 0;

	public static int m_TotalChildhoodCoins = 0;
	public static int m_TotalCoins = 0;

	/// <summary>
	/// Allocated at class load, unlike the arrays below, so LoadOptions and ClearAllData can use it
	/// before Awake runs.
	/// </summary>
	public static CSOptionSaveData m_OptionSaveData = new CSOptionSaveData();

	/// <summary>
	/// The arrays below are null until Awake allocates them. Every Load, Save, Clear and Restore
	/// method indexes into them, so none of those methods may run before Awake. A count of -1 marks
	/// an owned entry: index 0 of the bikini, swimring and angel arrays is forced to -1, and
	/// RestoreAngels sets -1 for every flagged angel.
	/// </summary>
	public static CSThemeSceneSaveData[] m_ThemeSceneSaveData;
	public static CSItemSaveData[] m_ItemSaveArray;
	public static CSBikiniSaveData[] m_BikiniSaveArray;
	public static CSSwimringSaveData[] m_SwimringSaveArray;
	public static CSAngelSaveData[] m_AngelSaveArray;
	public static CSCollectRewardSaveData[] m_CollectBikiniRewardArray;

    // 引導流程檢查點
    public enum TUTORIALSTEP_TYPE
    {
        /// <summary>
        /// Steps run in declaration order. The int value of a step is stored under the PlayerPrefs
        /// key "TutorialStep" and in m_tutorialCompleted. Inserting or reordering members would
        /// change the meaning of integers that were already saved.
        /// </summary>
        PRESS_PLAY_FIRST = 0,
        SELECT_TUTORIAL_THEME,  
		VIEW_REFEREE,
        SELECT_TUTORIAL_SCENELV1,
        PRESS_BIKINISTORE,
		RENT_BIKINI,
		SELECT_BIKINI,
		PRESS_PLAY_BUTTON,
        TUTORIAL_LV1_RUN,
        SELECT_PHOTO,
        PRESS_HOME_BUTTON,
        PRESS_PLAY_SECOND,
        PRESS_MISSION_BUTTON,
        GET_MISSIONREWARD,
        TASK_COLSE,
        SELECT_TUTORIAL_THEME2,
		TUTORIAL_LV2,
		BUY_TUTORIALSCENELV2,
		SELECT_TUTORIALSCENELV2,
		PRESS_BIKINISTORE2,
		SELECT_BIKINIFROMTASK,
		PRESS_ITEMSTORE,
		BUY_SPEEDWING,
        PLAY_LV2,
        TUTORIAL_OVER,
        END,
    }

	/// <summary>
	/// Paired with m_tutorialCompleted, which holds the same step as an int. SaveStepTutorial,
	/// ClearAllData and RestoreTutorial each update both fields together.
	/// </summary>
	public static TUTORIALSTEP_TYPE m_TutorialStep = TUTORIALSTEP_TYPE.PRESS_PLAY_FIRST;
	public static int m_tutorialCompleted = 0;
    public static bool m_IsTutorialOver = false;

	public static int m_RewardGroupIndex = 0;
	public static int m_RewardIndex = 0;
	public static bool m_hasLoginReward = false;

	/// <summary>
	/// Holds one friend-ranking position per track, filled by SaveRank. The number of
	/// better-scoring friends is stored here, so 0 means no friend scored higher.
	/// </summary>
	public static int[] m_ScoreRank = new int[CSGlobalDefineScript.TRACK_COUNT];

	public static int m_AnnounceCount = 0;
	public static string m_AnnounceUrl = string.Empty;
	public static string m_CouponUrl = string.Empty;
	public static bool m_newCoupon = false;

	public static int m_inviteFlag = 0;
	public static string m_inviteCode = string.Empty;
	public static int m_inviteCount = 0;

	public static DateTime m_serverDate = DateTime.Today;

	public struct CSFriendScoreData
	{
		private string m_facebookId;
		private int m_score;
	}

	// 16場景的積分好友排名
	// 總列表 -> key:場景LV; value:好友積分列表
	// 好友積分 -> key:FacebookID; value:積分
	// 依照積分排列, 採大到小
	public static List<KeyValuePair<string, int>>[] m_FriendScoreList = new List<KeyValuePair<string, int>>[CSGlobalDefineScript.TRACK_COUNT];

	// 是否儲存到PlayerPrefs
	private static bool m_saveToLocal = false;

    /// <summary>
    /// Runs before Start. It resets every array to a blank profile before any Load method reads
    /// into it. The bikini and reward arrays have 30 slots, swimrings 14, angels 5, items 3, and
    /// scenes 9 with 4 levels each. These counts must match the loop bounds used throughout the
    /// class.
    /// </summary>
    void Awake()
	{
		if( m_saveToLocal == true )
		{
			if( PlayerPrefs.GetInt ("Tutorial") == 1 ) 
			{
				m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.END;       
			}
			else
			{
				m_TutorialStep = (CSSaveDataScript.TUTORIALSTEP_TYPE)PlayerPrefs.GetInt( "TutorialStep", 0);       
			}
		}
		m_TutorialStep = TUTORIALSTEP_TYPE.END;
		// Keeps the integer mirror equal to the step chosen just above.
		m_tutorialCompleted = (int)m_TutorialStep;

		// Init Player Inventry
		//============================================================= Init Bikini
		m_BikiniSaveArray = new CSBikiniSaveData[30];
		for(int i = 0; i < 30 ; ++i )
		{
			m_BikiniSaveArray[i] = new CSBikiniSaveData();
			m_BikiniSaveArray[i].m_Count = 0;
		}

		//============================================================= Init Swimring
        m_SwimringSaveArray = new CSSwimringSaveData[14];
		for(int i = 0; i < 14; ++i)
		{
			m_SwimringSaveArray[i] = new CSSwimringSaveData();
			m_SwimringSaveArray[i].m_Count = 0;
		}
		
		//============================================================= Init Angel
		m_AngelSaveArray = new CSAngelSaveData[5];
		for(int i = 0; i < 5; ++i)
		{
			m_AngelSaveArray[i] = new CSAngelSaveData();
			m_AngelSaveArray[i].m_Count = 0;
		}
		//============================================================= Init Item
		m_ItemSaveArray = new CSItemSaveData[3];
		for(int i = 0; i < 3; ++i)
		{
			m_ItemSaveArray[i] = new CSItemSaveData();
			m_ItemSaveArray[i].m_Count = 0;
		}

		//============================================================= Init Scenes
		m_ThemeSceneSaveData = new CSThemeSceneSaveData[9];
		// A never-played level gets RANK_MAX and zeroes for all of its records. This matches the
		// defaults LoadScene uses when a key is absent, so a fresh profile and an empty
		// PlayerPrefs load the same way.
		for( int i = 0; i < 9; ++i)
		{
			// Sceen父類別
			m_ThemeSceneSaveData[i] = new CSThemeSceneSaveData();
			m_ThemeSceneSaveData[i].m_IsBuy = false;
			
			// Sceen細分類別
			m_ThemeSceneSaveData[i].m_LevelUnLock = new bool[4];
			m_ThemeSceneSaveData[i].m_BestRank = new CSGlobalDefineScript.STARRNAK_TYPE[4];
			m_ThemeSceneSaveData[i].m_BestScore = new int[4];
			m_ThemeSceneSaveData[i].m_BestTime = new float[4];
			m_ThemeSceneSaveData[i].m_BestCombo = new int[4];
			m_ThemeSceneSaveData[i].m_BestCoin = new int[4];
			m_ThemeSceneSaveData[i].m_IsFinishFirst = new bool[4];

			for( int j = 0; j < 4; ++j)
			{
				m_ThemeSceneSaveData[i].m_LevelUnLock[j] = false;
				// RANK_MAX is the "no rank yet" value for a level that has never been played.
				// LoadScene uses it as its default when a key is missing.
				m_ThemeSceneSaveData[i].m_BestRank[j] = CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX;
				m_ThemeSceneSaveData[i].m_BestScore[j] = 0;
				m_ThemeSceneSaveData[i].m_IsFinishFirst[j] = false;
				m_ThemeSceneSaveData[i].m_BestTime[j] = 0f;
				m_ThemeSceneSaveData[i].m_BestCombo[j] = 0;
				m_ThemeSceneSaveData[i].m_BestCoin[j] = 0;
			}
		}

        // 初始教學開啟場景
		m_ThemeSceneSaveData[3].m_IsBuy = true;
		// Scenes 3 and 8 always start bought with level 0 open. ClearAllData and LoadScene apply
		// the same rule, so the player always has a playable level.
		m_ThemeSceneSaveData[3].m_LevelUnLock[0] = true;

		// 初始教官負責的浪漫之旅開啟場景
		m_ThemeSceneSaveData[8].m_IsBuy = true;
		m_ThemeSceneSaveData[8].m_LevelUnLock[0] = true;
		
		// Init Reward
		m_CollectBikiniRewardArray = new CSCollectRewardSaveData[30];
		for(int i = 0; i < 30 ; ++i )
		{
			m_CollectBikiniRewardArray[i] = new CSCollectRewardSaveData();
			m_CollectBikiniRewardArray[i].m_GoldRewardGet = false;
			m_CollectBikiniRewardArray[i].m_SilverRewardGet = false;
		}
	}
	// Use this for initialization
	void Start () 
	{
		// LoadCoins checks m_TutorialStep, which Awake has already set, to choose its starting
		// balances. LoadTutorial runs last and only touches m_IsTutorialOver.
		LoadFinishedCount();
		LoadReview();
		LoadOptions();
		LoadScene();
        LoadAngel();
        LoadItem();
        LoadBikini();
        LoadSwimring();
		LoadCoins();
		LoadCollect();
        LoadTutorial();
    }
    
	/// <summary>
	/// Resets the whole profile to a new-player state, wipes PlayerPrefs, then writes the defaults
	/// back through every Save method. The closeTutorial flag decides whether the tutorial is
	/// marked finished (step END) or starts again at PRESS_PLAY_FIRST. SaveAngel and SaveCoins each
	/// call SendUpdateUserData, so the reset is also sent to the server.
	/// </summary>
	public static void ClearAllData(bool closeTutorial)
	{
		for( int i = 0; i < 30; ++i )
		{
			m_BikiniSaveArray[i].m_Count = 0;
		}
		// 選減法裝為預設商品
		m_BikiniSaveArray[0].m_Count = -1;

		for( int i = 0; i < 14; ++i )
		{
			m_SwimringSaveArray[i].m_Count = 0;	
		}
		// 選擇小鴨為預設商品
		m_SwimringSaveArray[0].m_Count = -1;

		for( int i = 0; i < 5; ++i )
		{
			m_AngelSaveArray[i].m_Count = 0;
		}	
		// 選擇翔太為預設商品
		m_AngelSaveArray[0].m_Count = -1;

		for( int i = 0; i < 3; ++i )
		{
			m_ItemSaveArray[i].m_Count = 0;
		}

		for( int i = 0; i < 9; ++i )
		{
			m_ThemeSceneSaveData[i].m_IsBuy = false;
			
			for( int j = 0; j < 4; ++j)
			{
				m_ThemeSceneSaveData[i].m_LevelUnLock[j] = false;
				m_ThemeSceneSaveData[i].m_BestRank[j] = CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX;
				m_ThemeSceneSaveData[i].m_BestScore[j] = 0;
				m_ThemeSceneSaveData[i].m_IsFinishFirst[j] = false;
				m_ThemeSceneSaveData[i].m_BestTime[j] = 0f;
				m_ThemeSceneSaveData[i].m_BestCombo[j] = 0;
				m_ThemeSceneSaveData[i].m_BestCoin[j] = 0;
			}
		}
		
        // 初始教學開啟場景
		m_ThemeSceneSaveData[3].m_IsBuy = true;
		m_ThemeSceneSaveData[3].m_LevelUnLock[0] = true;

		// 初始教官負責的浪漫之旅開啟場景
		m_ThemeSceneSaveData[8].m_IsBuy = true;
		m_ThemeSceneSaveData[8].m_LevelUnLock[0] = true;


		// Music and sound default to on and the accelerometer to off, the same defaults
		// LoadOptions uses for missing keys.
		m_OptionSaveData.m_MusicOn = true;
		m_OptionSaveData.m_SoundOn = true;
		m_OptionSaveData.m_UseAccelerometer = false;

		m_TutorialStep = TUTORIALSTEP_TYPE.PRESS_PLAY_FIRST;
		m_tutorialCompleted = (int)m_TutorialStep;

		for( int i = 0; i < 30 ; ++i )
		{
			m_CollectBikiniRewardArray[i].m_GoldRewardGet = false;
			m_CollectBikiniRewardArray[i].m_SilverRewardGet = false;
		}

		// These balances differ from LoadCoins, which sets 500 coins when the step is
		// PRESS_PLAY_FIRST. The next Start after a reset with the tutorial open therefore shows
		// 500, not 1000.
		m_TotalChildhoodCoins = 10;
		m_TotalCoins = 1000;

		m_ReviewDone = false;
		m_FinishedCount = 0;

		m_TutorialStep = closeTutorial ? TUTORIALSTEP_TYPE.END : TUTORIALSTEP_TYPE.PRESS_PLAY_FIRST;
		m_tutorialCompleted = (int)m_TutorialStep;
        m_IsTutorialOver = closeTutorial;

		// 清除PlayerPrefs
		PlayerPrefs.DeleteAll();
		
		// PlayerPrefs.DeleteAll above runs before these writes. Every key written below therefore
		// starts from an empty store, and keys the Save methods do not write stay absent.
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt ("Tutorial", closeTutorial ? 1 : 0);
		}
		// Each Save method here writes only what its own guard allows. Keys guarded by
		// m_saveToLocal stay deleted when that flag is false.
		SaveReview();
		SaveFinishedCount();
		SaveScene();
		SaveBikini();
		SaveAngel();
		SaveSwimring();
		SaveItem();
		SaveOptions();
		SaveStepTutorial();
		SaveCollect();
		SaveCoins();
	}
	
	/// <summary>
	/// Call this before a run starts so the counters do not carry values over from the previous
	/// run. The rank resets to one star, not to RANK_MAX.
	/// </summary>
	public static void ClearGameplayData()
	{
		m_GameplayGold = 0;
		m_GameplayCombo = 0;
		m_GameplayMaxCombo = 0;
		m_GameplayScore = 0;
		m_GameplayDistance = 0;
		m_GameplayTime = 0f;
		m_GameplayPhotoPluse = 0;
		m_GameplaySceneTotalGold = 0;
		m_GameplayUseItem = false;
		m_GameplayReward = 0;
		m_GameplayRank = CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR;
	}

    /// <summary>
    /// Written unconditionally, unlike most keys in this class. It reads 0 when the key was never
    /// saved.
    /// </summary>
    public static void LoadFinishedCount()
    {
		m_FinishedCount = PlayerPrefs.GetInt("FinishedCount", 0);
    }

    public static void SaveFinishedCount()
    {
		PlayerPrefs.SetInt("FinishedCount", m_FinishedCount);
    }

	/// <summary>
	/// Only the stored value 1 counts as done. Any other value, including an absent key, loads as
	/// false.
	/// </summary>
	public static void LoadReview()
	{
		m_ReviewDone = PlayerPrefs.GetInt("ReviewDone", 0) == 1 ? true : false;
	}

	public static void SaveReview()
	{
		PlayerPrefs.SetInt("ReviewDone", m_ReviewDone ? 1 : 0);
	}

	//================================================================ Load / Save Options
	public static void LoadOptions()
	{
		// Each setting is applied to CSAudioManager as soon as it is read, so the audio state
		// matches the saved options after Start. The accelerometer value is only stored.
		m_OptionSaveData.m_MusicOn = PlayerPrefs.GetInt("Music Enable", 1) == 1 ? true : false;
		CSAudioManager.EnableMusic(m_OptionSaveData.m_MusicOn);

		m_OptionSaveData.m_SoundOn = PlayerPrefs.GetInt("Sound Enable", 1) == 1 ? true : false;
		CSAudioManager.EnableSound(m_OptionSaveData.m_SoundOn);

		m_OptionSaveData.m_UseAccelerometer = PlayerPrefs.GetInt("Accelerometer Enable", 0) == 1 ? true : false;
	}

	public static void SaveOptions()
	{
		PlayerPrefs.SetInt("Music Enable", m_OptionSaveData.m_MusicOn ? 1 : 0);
		PlayerPrefs.SetInt("Sound Enable", m_OptionSaveData.m_SoundOn ? 1 : 0);
		PlayerPrefs.SetInt("Accelerometer Enable", m_OptionSaveData.m_UseAccelerometer ? 1 : 0);
	}

	//================================================================ Load / Save Coins
	public static void SaveCoins()
	{
		// The server update is sent whether or not the local write happens. Coin totals are
		// therefore always pushed out even when nothing is stored locally.
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt("Childhood Coin", m_TotalChildhoodCoins);
			PlayerPrefs.SetInt("Game Coin", m_TotalCoins);
		}

		CSSendPacketScript.SendUpdateUserData();
	}

	public static void LoadCoins()
	{
		if( m_saveToLocal == true )
		{
			m_TotalChildhoodCoins = PlayerPrefs.GetInt("Childhood Coin", 10);
			m_TotalCoins = PlayerPrefs.GetInt("Game Coin", 500);
		}

		// Fixed balances override anything loaded for two tutorial checkpoints. For example, at
		// PRESS_PLAY_SECOND the totals become 10 and 300, so the player resumes with the cost of
		// the skipped purchase already taken off.
		if( m_TutorialStep == TUTORIALSTEP_TYPE.PRESS_PLAY_FIRST )
		{
			m_TotalChildhoodCoins = 10;
			m_TotalCoins = 500;
		}
		else if( m_TutorialStep == TUTORIALSTEP_TYPE.PRESS_PLAY_SECOND )
		{
			// 由於跳過SELECT_TUTORIALSCENELV2，所以在此先行扣除花費金錢
			m_TotalChildhoodCoins = 10;
			m_TotalCoins = 300;
		}
	}
	//================================================================ Load / Save Bikini
    public static void SaveBikini()
	{
		// Each count is keyed by the BIKINI_TYPE name for its index. Renaming an enum member would
		// orphan its saved count.
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 30; ++i)
			{
				CSGlobalDefineScript.BIKINI_TYPE type = (CSGlobalDefineScript.BIKINI_TYPE)i; 
				PlayerPrefs.SetInt(type.ToString(), m_BikiniSaveArray[i].m_Count);
			}
		}
	}
	
	/// <summary>
	/// Slot 0 is set to -1 after loading, so the default bikini stays owned even if the stored
	/// value says otherwise.
	/// </summary>
	public static void LoadBikini()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 30; ++i)
			{
				CSGlobalDefineScript.BIKINI_TYPE type = (CSGlobalDefineScript.BIKINI_TYPE)i;	
				m_BikiniSaveArray[i].m_Count = PlayerPrefs.GetInt(type.ToString(), 0); 
			}
		}
		// 選減法裝為預設商品
		m_BikiniSaveArray[0].m_Count = -1;
	}
	
	
	//================================================================ Load / Save Swimring
	public static void SaveSwimring()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 14; ++i)
			{
				CSGlobalDefineScript.SWIMRING_TYPE type = (CSGlobalDefineScript.SWIMRING_TYPE)i;
				PlayerPrefs.SetInt(type.ToString(), m_SwimringSaveArray[i].m_Count);
			}
		}
	}
	
	public static void LoadSwimring()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 14; ++i)
			{
				CSGlobalDefineScript.SWIMRING_TYPE type = (CSGlobalDefineScript.SWIMRING_TYPE)i;
				m_SwimringSaveArray[i].m_Count = PlayerPrefs.GetInt(type.ToString(), 0);	
			}
		}
		// 選擇小鴨為預設商品
		m_SwimringSaveArray[0].m_Count = -1;
	}

	
	
	//================================================================ Load / Save Item
	public static void SaveItem()
	{
		// Items have no forced default slot, unlike the bikini, swimring and angel arrays. A count
		// of 0 here simply means none held.
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 3; ++i)
			{
				CSGlobalDefineScript.ITEM_TYPE type = (CSGlobalDefineScript.ITEM_TYPE)i;
				PlayerPrefs.SetInt(type.ToString(), m_ItemSaveArray[i].m_Count);
			}
		}
	}
	
	public static void LoadItem()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 3; ++i)
			{
				CSGlobalDefineScript.ITEM_TYPE type = (CSGlobalDefineScript.ITEM_TYPE)i;
				m_ItemSaveArray[i].m_Count = PlayerPrefs.GetInt(type.ToString(), 0);
			}
		}
	}

	
	//================================================================ Load / Save Angel
	public static void SaveAngel()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 5; ++i)
			{
				CSGlobalDefineScript.ANGEL_TYPE type = (CSGlobalDefineScript.ANGEL_TYPE)i;
				// Angel keys use ANGEL_TYPE names, while bikini, swimring and item keys use their
				// own enum names. The enums must not share member names, or their keys would
				// overwrite each other.
				PlayerPrefs.SetInt(type.ToString(), m_AngelSaveArray[i].m_Count);
			}
		}
		// player role
		CSSendPacketScript.SendUpdateUserData();
	}
	
	public static void LoadAngel()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 5; ++i)
			{
				CSGlobalDefineScript.ANGEL_TYPE type = (CSGlobalDefineScript.ANGEL_TYPE)i;
				m_AngelSaveArray[i].m_Count = PlayerPrefs.GetInt(type.ToString(), 0);	
			}
		}
		// 選擇翔太為預設商品
		m_AngelSaveArray[0].m_Count = -1;
	}

	//================================================================ Load / Save Scene
	public static void SaveScene()
	{
		// Writes every level record of all 9 scenes. The key format must stay identical to
		// LoadScene's. Unlock state is the only field skipped when m_saveToLocal is false.
		for( int i = 0; i < 9; ++i)
		{
			CSGlobalDefineScript.SCENE_TYPE sceneType = (CSGlobalDefineScript.SCENE_TYPE)i;

			//=================================================================================================
			// 遊戲場景分資料
			string sceneName = sceneType.ToString();

			// 場景是否購買
			PlayerPrefs.SetInt( sceneName, m_ThemeSceneSaveData[i].m_IsBuy ? 1 : 0 );
			
			// 場景關數對應的資料
			for( int j = 0; j < 4; ++j )
			{
				// 最佳評價
				PlayerPrefs.SetInt( sceneName + "Rank" + j.ToString(), (int)m_ThemeSceneSaveData[i].m_BestRank[j] );
		
				// 最佳分數
				PlayerPrefs.SetInt( sceneName + "Score" + j.ToString(), m_ThemeSceneSaveData[i].m_BestScore[j] );
		
				// 最佳時間
				PlayerPrefs.SetFloat( sceneName + "Time" + j.ToString(), m_ThemeSceneSaveData[i].m_BestTime[j] );
		
				// 最佳Coin記錄
				PlayerPrefs.SetInt( sceneName + "Coin" + j.ToString(), m_ThemeSceneSaveData[i].m_BestCoin[j] );
		
				// 最佳Combo記錄
				PlayerPrefs.SetInt( sceneName + "Combo" + j.ToString(), m_ThemeSceneSaveData[i].m_BestCombo[j] );

				// 首次通關記錄
				PlayerPrefs.SetInt( sceneName + "Finish" + j.ToString(), m_ThemeSceneSaveData[i].m_IsFinishFirst[j] ? 1 : 0 );

				// Without local saving, the unlock flags are not persisted here. They come back
				// through RestoreScenes or the fixed unlocks at the end of LoadScene.
				if( m_saveToLocal == true )
				{
					// 場景是否解鎖
					PlayerPrefs.SetInt( sceneName + "LevelUnlock" + j.ToString(), m_ThemeSceneSaveData[i].m_LevelUnLock[j] ? 1 : 0 );
				}
			}
		}
	}
	
	/// <summary>
	/// Reads back the keys written by SaveScene, using the same defaults Awake applies to a new
	/// profile. When m_saveToLocal is false, m_LevelUnLock keeps whatever value it already had in
	/// memory.
	/// </summary>
	public static void LoadScene()
	{
		// LOAD Scene
		for( int i = 0; i < 9; ++i)
		{
			CSGlobalDefineScript.SCENE_TYPE sceneType = (CSGlobalDefineScript.SCENE_TYPE)i;
		
			//=================================================================================================
			// 遊戲場景分資料
			string sceneName = sceneType.ToString();
			
			// 場景是否購買
			m_ThemeSceneSaveData[i].m_IsBuy = PlayerPrefs.GetInt( sceneName, 0 ) == 1 ? true : false;
			
			// 場景關數對應的資料
			for( int j = 0; j < 4; ++j )
			{
				// 最佳評價
				m_ThemeSceneSaveData[i].m_BestRank[j] = (CSGlobalDefineScript.STARRNAK_TYPE)PlayerPrefs.GetInt( sceneName + "Rank" + j.ToString(), (int)CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX);
		
				// 最佳分數
				m_ThemeSceneSaveData[i].m_BestScore[j] = PlayerPrefs.GetInt( sceneName + "Score" + j.ToString(), 0);
		
				// 最佳時間
				m_ThemeSceneSaveData[i].m_BestTime[j] = PlayerPrefs.GetFloat( sceneName + "Time" + j.ToString(), 0f);
		
				// 最佳Coin記錄
				m_ThemeSceneSaveData[i].m_BestCoin[j] = PlayerPrefs.GetInt( sceneName + "Coin" + j.ToString(), 0);
		
				// 最佳Combo記錄
				m_ThemeSceneSaveData[i].m_BestCombo[j] = PlayerPrefs.GetInt( sceneName + "Combo" + j.ToString(), 0);

				// 首次通過記錄
				m_ThemeSceneSaveData[i].m_IsFinishFirst[j] = PlayerPrefs.GetInt( sceneName + "Finish" + j.ToString(), 0 ) == 1 ? true : false;

				if( m_saveToLocal == true )
				{
					// 場景是否解鎖
					m_ThemeSceneSaveData[i].m_LevelUnLock[j] = PlayerPrefs.GetInt( sceneName + "LevelUnlock" + j.ToString(), 0 ) == 1 ? true : false;
				}
			}
		}
		
        // 根據需求，教學章和教官的浪漫之旅的章必須開啟第一關
        m_ThemeSceneSaveData[3].m_IsBuy = true;
        // The fixed unlocks are applied after the loop, so they override any stored value for
        // scenes 3 and 8.
        m_ThemeSceneSaveData[3].m_LevelUnLock[0] = true;
		
		m_ThemeSceneSaveData[8].m_IsBuy = true;
		m_ThemeSceneSaveData[8].m_LevelUnLock[0] = true;
	}

	//================================================================ Load / Save Tuotrial
	public static void LoadTutorial()
	{
		// Reads the same "Tutorial" key that SaveTutorial and ClearAllData write. An absent key
		// reads as 0, which loads as not over.
		if( m_saveToLocal == true )
		{
			m_IsTutorialOver =  PlayerPrefs.GetInt ("Tutorial") == 1 ? true : false;
		}
	}


	/// <summary>
	/// Sets the in-memory flag even when nothing is written locally, so the current session still
	/// sees the tutorial as finished.
	/// </summary>
	public static void SaveTutorial()
	{
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt ("Tutorial", 1 );
		}
		m_IsTutorialOver = true;
	}

	//================================================================ Load / Save StepTutorial
	public static void SaveStepTutorial()
	{
		// Stores the current step and copies it into m_tutorialCompleted, keeping the two in step.
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt ("TutorialStep", (int)m_TutorialStep );
		}
		SaveTutorialCompleted((int)m_TutorialStep);
	}

	/// <summary>
	/// Only updates the in-memory counter. It does not persist anything itself.
	/// </summary>
	public static void SaveTutorialCompleted( int step )
	{
		m_tutorialCompleted = step;
	}


	//================================================================ Load / Save Collect
	public static void SaveCollect()
	{
		// Each bikini slot gets two keys: the type name plus "CollectGoldReward", and the type
		// name plus "CollectSilverReward". LoadCollect and RestoreCollect use the same keys.
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 30; ++i)
			{
				CSGlobalDefineScript.BIKINI_TYPE type = (CSGlobalDefineScript.BIKINI_TYPE)i;
				PlayerPrefs.SetInt(type.ToString() + "CollectGoldReward", 
				                   m_CollectBikiniRewardArray[i].m_GoldRewardGet ? 1: 0 );
				PlayerPrefs.SetInt(type.ToString() + "CollectSilverReward", 
				                   m_CollectBikiniRewardArray[i].m_SilverRewardGet ? 1: 0 );
			}
		}
	}
	
	public static void LoadCollect()
	{
		if( m_saveToLocal == true )
		{
			for(int i = 0; i < 30; ++i)
			{
				CSGlobalDefineScript.BIKINI_TYPE type = (CSGlobalDefineScript.BIKINI_TYPE)i;
				m_CollectBikiniRewardArray[i].m_GoldRewardGet = 
					PlayerPrefs.GetInt(type.ToString() + "CollectGoldReward", 0) == 1 ? true : false;

				m_CollectBikiniRewardArray[i].m_SilverRewardGet = 
					PlayerPrefs.GetInt(type.ToString() + "CollectSilverReward", 0) == 1 ? true : false;
			}
		}
	}


	//================================================================ LOAD / SAVE RANK
	// 取得好友成績排名
	public static void SaveRank( int sceneIndex )
	{
		// sceneIndex runs from 0 to 15 over four scenes with four levels each. For example, index
		// 6 gives scene 4 at level 2. An index of 16 or more would overflow the four-entry lookup.
		int[] sceneRomanticIndex = new int[] { 3, 4, 5, 6 };

		int sceneType = sceneRomanticIndex[ sceneIndex / 4];
		int sceneLevel = sceneIndex % 4;
		int grossScore = m_ThemeSceneSaveData[ sceneType ].m_BestScore[ sceneLevel ];

		// The friend list is sorted from high to low, so the loop counts the friends who beat the
		// player's best and stops at the first who does not. For example, with scores 900, 700 and
		// 500 and a best of 700, the rank is 1. A null list gives a rank of 0.
		int rank = 0;
		List<KeyValuePair<string, int>> scoreList = m_FriendScoreList[ sceneIndex] ;
		if( scoreList != null )
		{
			foreach( KeyValuePair<string, int> kv in scoreList )
			{
				if( grossScore < kv.Value )
					rank++;
				else
					break;
			}
		}
		m_ScoreRank[ sceneIndex ] = rank;
	}

	/// <summary>
	/// Sets the balance directly from a server value without sending anything back.
	/// </summary>
	public static void RestoreCCoins( int coins )
	{
		m_TotalChildhoodCoins = coins;
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt ("Childhood Coin", coins );
		}
	}

	public static void RestoreGCoins( int coins )
	{
		m_TotalCoins = coins;
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt ("Game Coin", coins );
		}
	}

	/// <summary>
	/// rolesFlag holds one character per angel, and any character other than '0' means owned. Angel
	/// 0 is always owned and its character is never read, but characters 1 through 4 must exist.
	/// </summary>
	public static void RestoreAngels( string rolesFlag )
	{
		for(int i = 0; i < 5; ++i)
		{
			// 由於'0'等於false代表未取得, 為0與1轉為真偽 
			if( i == 0 || rolesFlag [ i ] != '0')
			{
				m_AngelSaveArray[i].m_Count = -1;
			}
			else
			{
				m_AngelSaveArray[i].m_Count = 0;	
			}
			if( m_saveToLocal == true )
			{
				CSGlobalDefineScript.ANGEL_TYPE type = (CSGlobalDefineScript.ANGEL_TYPE)i;
				PlayerPrefs.SetInt(type.ToString(), m_AngelSaveArray[i].m_Count);
			}
		}
	}

	public static void RestoreItem( int itemId, int itemCount )
	{
		// Item ids encode the category in the millions digit and a 1-based serial below it. For
		// example, 1000005 gives category 1 (bikini) and slot 4. SaveBuyAngel builds ids in the
		// same form, using 1000001 plus the bikini type.
		int itemType = itemId / 1000000;
		int itemSn = itemId % 1000000 - 1;
		
		switch (itemType) 
		{
			// 準備有一天分離服務器時，可以只取前三碼分析
			case 1:	// 泳衣
				{
					// Only the upper bound is checked. A serial of 0 in the id produces slot -1.
					if (itemSn < 30) 
					{
						if (itemSn == 0) 
						{
							// Slot 0 is the default entry, so whatever count the server sends, it
							// is stored as -1, meaning owned.
							itemCount = -1;
						}
						
						m_BikiniSaveArray [itemSn].m_Count = itemCount;
						if (m_saveToLocal == true) 
						{
							PlayerPrefs.SetInt (((CSGlobalDefineScript.BIKINI_TYPE)itemSn).ToString (), itemCount);
						}
					} // if (itemSn < 30) 
				}
				break;
				
			case 2:	// 游泳圈
				{
					if (itemSn < 14) 
					{
						if (itemSn == 0) 
						{
							itemCount = -1;
						}
						
						m_SwimringSaveArray[itemSn].m_Count = itemCount;
						if (m_saveToLocal == true) 
						{
							PlayerPrefs.SetInt (((CSGlobalDefineScript.SWIMRING_TYPE)itemSn).ToString (), itemCount);
						}
					}// if (itemSn < 14) 
				}
				break;
				
			case 3:	// 大頭貼
				{
					// 道具部分，item數等同bikini
					if (itemSn < 3) 
					{
						// Items store the server count as it is, with no forced default slot.
						m_ItemSaveArray [itemSn].m_Count = itemCount;
						if (m_saveToLocal == true) 
						{
							PlayerPrefs.SetInt (((CSGlobalDefineScript.ITEM_TYPE)itemSn).ToString (), itemCount);
						}
					}// if (itemSn < 3) 
				}
				break;
		}// switch( itemType)
	}
	
	public static void RestoreTutorial( int tutorial )
	{
        // After this call the step is always END, whatever value was passed. The value passed is
        // only written to the local "TutorialStep" key, and only when m_saveToLocal is true.
        m_tutorialCompleted = tutorial;
		m_TutorialStep = (TUTORIALSTEP_TYPE)tutorial;
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt ("TutorialStep", (int)m_TutorialStep);
		}
		m_tutorialCompleted = (int)TUTORIALSTEP_TYPE.END;
		m_TutorialStep = TUTORIALSTEP_TYPE.END;
	}

	public static void RestoreScenes( string scenesFlag)
	{
		// 小轉大休閒，浪漫之旅，經濟學家，健身房
		int[] sceneLevelTypeId = new int[] {3,4,5,6};
		
		// scenesFlag needs at least 16 characters, laid out four per scene for scenes 3 through 6.
		// '0' means locked, any other character means unlocked, and '2' also marks a first clear.
		// For example, "21" at the start unlocks levels 0 and 1 of scene 3 and marks level 0 as
		// cleared.
		for( int i = 0; i < 4; ++ i )
		{
			for( int j = 0; j < 4; ++j )
			{
				char sceneLevelFlag = scenesFlag[i*4+j];

				// 由於'0'等於false代表未解鎖關卡, 為0與1轉為真偽
				m_ThemeSceneSaveData[sceneLevelTypeId[i]].m_LevelUnLock[j] = 
					sceneLevelFlag == '0' ? false : true;

				// 根據關卡記錄，首次通關則為true
				m_ThemeSceneSaveData[sceneLevelTypeId[i]].m_IsFinishFirst[j] =
					sceneLevelFlag == '2' ? true : false;
			}
		}

		// 若解鎖該場景任一關卡，暫時把場景設為開啟
		if( m_ThemeSceneSaveData[4].m_LevelUnLock[0])
		{
			// These branches only ever set the bought flag to true. A scene that was already
			// bought stays bought even if the restored flags lock its first level.
			m_ThemeSceneSaveData[4].m_IsBuy = true;
		}
		if( m_ThemeSceneSaveData[5].m_LevelUnLock[0])
		{
			m_ThemeSceneSaveData[5].m_IsBuy = true;
		}
		if( m_ThemeSceneSaveData[6].m_LevelUnLock[0])
		{
			m_ThemeSceneSaveData[6].m_IsBuy = true;
		}

        // 根據需求，開啟第一關
		m_ThemeSceneSaveData[3].m_IsBuy = true;
		// Unlike LoadScene, only scene 3 is forced open here. Scene 8 keeps its current state.
		m_ThemeSceneSaveData[3].m_LevelUnLock[0] = true;

		// Persists just the four restored scenes. Scores and ranks are not touched.
		if( m_saveToLocal == true )
		{
			for( int i = 0; i < 4; ++ i )
			{
				CSGlobalDefineScript.SCENE_TYPE sceneType = (CSGlobalDefineScript.SCENE_TYPE)sceneLevelTypeId[i];
				string sceneName = sceneType.ToString();
				
				// 場景是否購買
				PlayerPrefs.SetInt( sceneName, m_ThemeSceneSaveData[(int)sceneType].m_IsBuy ? 1 : 0 );

				for( int j = 0; j < 4; ++j )
				{
					// 場景是否解鎖
					PlayerPrefs.SetInt( sceneName + "LevelUnlock" + j.ToString(), 
					                    m_ThemeSceneSaveData[(int)sceneType].m_LevelUnLock[j] ? 1 : 0 );

					// 首次過關記錄
					PlayerPrefs.SetInt( sceneName + "Finish" + j.ToString(),
					                    m_ThemeSceneSaveData[(int)sceneType].m_IsFinishFirst[j] ? 1 : 0);
				}
			}
		}
	}

	/// <summary>
	/// Uses the same 0–15 index layout as SaveRank. The star rank is derived from the score through
	/// CSDataBaseScript, so the restored rank matches the score.
	/// </summary>
	public static void RestoreSceneScore( int sceneIndex, int score )
	{
		int[] sceneRomanticIndex = new int[] { 3, 4, 5, 6 };

		CSGlobalDefineScript.SCENE_TYPE sceneType = (CSGlobalDefineScript.SCENE_TYPE)sceneRomanticIndex[ sceneIndex / 4];
		int sceneLevel = sceneIndex % 4;
		m_ThemeSceneSaveData[(int)sceneType].m_BestScore[sceneLevel] = score;
		
		// 根據積分取得評價
		m_ThemeSceneSaveData[(int)sceneType].m_BestRank[sceneLevel] = CSDataBaseScript.instance.GetStarRank( sceneIndex, score );
		// The score key is written even without local saving. The derived rank stays in memory
		// only.
		PlayerPrefs.SetInt( sceneType.ToString() + "Score" + sceneLevel.ToString(), score );
	}

	public static void RestoreMission( string tutorial, string daily, string challenge, int weekly )
	{
		// Note the argument order: daily comes before tutorial when passed on to
		// LoadMissionRecord.
		CSMissionScript.Instance.LoadMissionRecord (daily, tutorial, challenge, weekly);
	}

	public static void RestoreFirendScore( int sceneIndex, List<KeyValuePair<string, int>> scoreList )
	{
		// Stores the list and immediately recomputes the player's rank against it. The list must
		// already be sorted from high to low for SaveRank to count correctly.
		m_FriendScoreList[sceneIndex] = scoreList;
		SaveRank(sceneIndex);
	}


	public static void RestoreCollect( string albumFlag )
	{
		// Each character is a two-bit flag: '1' means silver, '2' means gold and '3' means both.
		// Any other character, or a slot past the end of the string, clears both flags.
		for(int i = 0; i < 30; ++i)
		{
			if( i < albumFlag.Length )
			{
				// 由於true為數值1，與ASCII的'1'與'2'有所干涉
				m_CollectBikiniRewardArray[i].m_GoldRewardGet =  albumFlag[i] == '2' || albumFlag[i] == '3' ? true : false; 
				m_CollectBikiniRewardArray[i].m_SilverRewardGet =  albumFlag[i] == '1' || albumFlag[i] == '3' ? true : false;  

			}
			else
			{
				m_CollectBikiniRewardArray[i].m_GoldRewardGet = false;
				m_CollectBikiniRewardArray[i].m_SilverRewardGet = false;
			}

			if( m_saveToLocal == true )
			{
				CSGlobalDefineScript.BIKINI_TYPE type = (CSGlobalDefineScript.BIKINI_TYPE)i;
				PlayerPrefs.SetInt(type.ToString() + "CollectGoldReward", 
				                   m_CollectBikiniRewardArray[i].m_GoldRewardGet ? 1: 0 );
				PlayerPrefs.SetInt(type.ToString() + "CollectSilverReward", 
				                   m_CollectBikiniRewardArray[i].m_SilverRewardGet ? 1: 0 );
			}
			
		}
	}

	public static void RestoreLoginReward( int loginReward  )
	{
		// loginReward is 1-based and grouped in sevens. For example, 10 gives reward 9, which is
		// group 1 and index 2. After the four weekly groups the days start over at group 0.
		int reward = Mathf.Max(loginReward, 1) - 1;
		// Mathf.Max turns zero or negative input into day 1, giving group 0 and index 0. For
		// example, 29 gives reward 28, which is group 4 % 4 = 0 and index 0.
		m_RewardGroupIndex = reward / 7 % 4;
		m_RewardIndex = reward % 7;
		m_hasLoginReward = true;
	}

	public static void SaveBuyAngel( CSGlobalDefineScript.ANGEL_TYPE angelType, CSGlobalDefineScript.BIKINI_TYPE bikiniType )
	{
		// use item (send directly)
		CSSendPacketScript.SendUpdateRole( (int)angelType, 1000001 + (int)bikiniType);
		
		// global
		CSSendPacketScript.SendUpdateUserData();
		// The server role update and the user-data update above are sent before the optional local
		// writes. The counts in memory must already show the purchase when this is called.
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt("Childhood Coin", m_TotalChildhoodCoins);
			PlayerPrefs.SetInt("Game Coin", m_TotalCoins);
			PlayerPrefs.SetInt(angelType.ToString(), m_AngelSaveArray[(int)angelType].m_Count);
			PlayerPrefs.SetInt(bikiniType.ToString(), m_BikiniSaveArray[(int)bikiniType].m_Count);
		}
	}

	/// <summary>
	/// Sends scene flag 2, the same value RestoreScenes reads back as a first clear, and stores the
	/// first-clear flag that is already in memory for that level.
	/// </summary>
	public static void SaveSceneFirstFinish( CSGlobalDefineScript.SCENE_TYPE sceneType, int scenelevel )
	{
		// 首次通關
		CSSendPacketScript.SendUpdateSceneFlag( 2, CSDataBaseScript.GetSceneIndex(sceneType, scenelevel ));

		//=================================================================================================
		// 遊戲場景分資料
		string sceneName = sceneType.ToString();
		// Records are indexed by the enum value here, but the server uses the combined index from
		// GetSceneIndex.
		int sceneIndex = (int)sceneType;
		
		// 首次通關
		PlayerPrefs.SetInt( sceneName + "Finish" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_IsFinishFirst[scenelevel] ? 1 : 0 );
	}

	/// <summary>
	/// Sends scene flag 1 and the user data, then writes the bought flag and every record for the
	/// given level. The caller must already have updated the scene data and coin totals in memory.
	/// </summary>
	public static void SaveBuyScene( CSGlobalDefineScript.SCENE_TYPE sceneType, int scenelevel )
	{
		// use item (send directly)
		CSSendPacketScript.SendUpdateSceneFlag( 1, CSDataBaseScript.GetSceneIndex(sceneType, scenelevel ));
		
		// global
		CSSendPacketScript.SendUpdateUserData();

		//=================================================================================================
		// 遊戲場景分資料
		string sceneName = sceneType.ToString();
		int sceneIndex = (int)sceneType;
		
		// 場景是否購買
		PlayerPrefs.SetInt( sceneName, m_ThemeSceneSaveData[sceneIndex].m_IsBuy ? 1 : 0 );

		// These writes repeat SaveScene's key format for a single level, so both methods must
		// change together.
		PlayerPrefs.SetInt( sceneName + "Rank" + scenelevel.ToString(), (int)m_ThemeSceneSaveData[sceneIndex].m_BestRank[scenelevel] );
		PlayerPrefs.SetInt( sceneName + "Score" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_BestScore[scenelevel] );
		PlayerPrefs.SetFloat( sceneName + "Time" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_BestTime[scenelevel] );
		PlayerPrefs.SetInt( sceneName + "Coin" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_BestCoin[scenelevel] );
		PlayerPrefs.SetInt( sceneName + "Combo" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_BestCombo[scenelevel] );
		PlayerPrefs.SetInt( sceneName + "Finish" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_IsFinishFirst[scenelevel] ? 1 : 0 );
		// The unlock flag and coin balances are stored only when m_saveToLocal is true. The server
		// updates above carry them otherwise.
		if( m_saveToLocal == true )
		{
			PlayerPrefs.SetInt( sceneName + "LevelUnlock" + scenelevel.ToString(), m_ThemeSceneSaveData[sceneIndex].m_LevelUnLock[scenelevel] ? 1 : 0 );
			PlayerPrefs.SetInt("Childhood Coin", m_TotalChildhoodCoins);
			PlayerPrefs.SetInt("Game Coin", m_TotalCoins);
		}
	}
}
