/*
 * Holds the game's design data: arrays set in the Inspector for referees, scenes and their levels,
 * angels, swim rings, bikinis and store items, plus lists parsed from tab-separated text assets.
 * Awake registers the component as the static instance. Initialize must run before the data is
 * read. It passes names and descriptions through CSLocalizedStringScript.GetString, draws a random
 * referee for each non-tutorial level, and loads the Data/ resources. Shop rows also rewrite
 * bikini and swim ring prices. Update redraws the referees every hour. The lookups scan the arrays
 * in order, and the static helpers turn a scene type and level into track, stage and shop indices.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CSDataBaseScript : MonoBehaviour {

	//--------------------------
	//Data
	//--------------------------

	//RefereeData
	[System.Serializable]
	public class CSRefereeAppreciate {
		/// <summary>
		/// Starts with five null entries, but the serialized data sets the real length. Initialize
		/// passes every entry through GetString, whatever the length.
		/// </summary>
		public string[] m_AppreciateDesc = new string[5];
	}
	
	[System.Serializable]
	public class CSRefereeData {
		public CSGlobalDefineScript.REFEREE_TYPE m_RefereeType;
		public string m_RefereeNameCHT;
		public string m_RefereeDescCHT;
		/// <summary>
		/// Initialize walks every element and each element's m_AppreciateDesc, so none of these may
		/// be null.
		/// </summary>
		public CSRefereeAppreciate[] m_RefereeAppreciateArray;
		public CSGlobalDefineScript.ATTRIBUTE_TYPE m_Prefer;
		public string m_RefereePhotoName;
	}
	
	public CSRefereeData[] m_RefereeData;
	
	//SceneData
	[System.Serializable]
	public class CSSceneLevelData {
		public int m_Price;
		public CSGlobalDefineScript.ITEMBUY_TYPE m_BuyType;
		public CSGlobalDefineScript.SCENE_TYPE m_PreSceneType;
		public int m_PreSceneLevel;
		/// <summary>
		/// For any scene other than SCENE_TUTORIAL, this value is overwritten with a random referee
		/// in Initialize and again each hour in Update.
		/// </summary>
		public CSGlobalDefineScript.REFEREE_TYPE m_RefereeType;
		public int m_LevelRewardBaseValue;
		public int m_PhotoBonusBaseValue;
	}
	
	[System.Serializable]
	public class CSSceneData {
		public string m_SceneNameCHT;
		public string m_SceneDescCHT;
		public string m_SceneIconName;
		public CSGlobalDefineScript.SCENE_TYPE m_SceneType;
		/// <summary>
		/// Each level here gets a random referee unless m_SceneType is SCENE_TUTORIAL.
		/// </summary>
		public CSSceneLevelData[] m_LevelDataArray;
		public CSGlobalDefineScript.SCENE_TYPE m_NextSceneType;
		public int m_Price;
	}
	
	public CSSceneData[] m_SceneDataArray;
	
	//AngelData
	[System.Serializable]
	public class CSAngelData {
		public string m_AngelName;
		public string m_AngelInfo;
		public int m_AngelHeight;
		public int m_AngelWeight;
		public string m_AngelBloodType;
		public string m_AngelBirthday;
		public string m_AngelIconName;
		public CSGlobalDefineScript.ANGEL_TYPE m_AngelType;
		public int m_AngelMoeValue;
		public int m_AngelSexyValue;
		public CSGlobalDefineScript.ITEMBUY_TYPE m_BuyType;				
		public int m_RentPrice;
		public int m_BuyPrice;
	}
	
	public CSAngelData[] m_AngelDataArray;
	
	//SwimringData
	[System.Serializable]
	public class CSSwimringData {
		public int m_SwimringMoeValue;
		public int m_SwimringSexyValue;
		public int m_SwimringArtValue;
		public int m_SwimringCreativeValue;
		public string m_SwimringIconName;
		public CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;
		public int m_SwimringDurable;
		public string m_SwimringNameCHT;
		public string m_SwimringDescCHT;
		/// <summary>
		/// The buy type and prices can be overwritten by Initialize when ShopMenuList has a row
		/// whose item id is 2000001 plus this ring's type.
		/// </summary>
		public CSGlobalDefineScript.ITEMBUY_TYPE m_BuyType;				
		public int m_RentPrice;
		public int m_BuyPrice;
	}
	
	public CSSwimringData[] m_SwimringDataArray;
	
	//BikiniData
	[System.Serializable]
	public class CSBikiniPoseData {
		public CSGlobalDefineScript.ATTRIBUTE_TYPE m_AttributeType;
		public int m_Index;
	}
	
	[System.Serializable]
	public class CSRewardData {
		public CSGlobalDefineScript.REWARD_TYPE m_RewardType;		
		public CSGlobalDefineScript.BIKINI_TYPE m_RewrdBikiniType;
		public CSGlobalDefineScript.SWIMRING_TYPE m_RewardSwimringType;
		public CSGlobalDefineScript.ITEM_TYPE m_RewrdItemType;
		public int m_RewardCount;
	}
	
	[System.Serializable]
	public class CSBikiniData {
		public int m_BikiniMoeValue;
		public int m_BikiniSexyValue;
		public int m_BikiniArtValue;
		public int m_BikiniCreativeValue;
		public string m_BikiniIconName;
		public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType;
		public string m_BikiniNameCHT;
		public string m_BikiniDescCHT;
		/// <summary>
		/// The buy type and prices can be overwritten by Initialize when ShopMenuList has a row
		/// whose item id is 1000001 plus this bikini's type.
		/// </summary>
		public CSGlobalDefineScript.ITEMBUY_TYPE m_BuyType;				
		/// <summary>
		/// After a shop override, only ONLYBUY_TYPE keeps a nonzero rent price, taken from the G
		/// coin column; the other types set it to 0.
		/// </summary>
		public int m_RentPrice;
		public int m_BuyPrice;
		public CSBikiniPoseData[] m_BikiniPoseData;
		public CSRewardData m_CollectSilverRewardData;
		public CSRewardData m_CollectGoldRewardData;	
	}
	
	public CSBikiniData[] m_BikiniDataArray;
	
	//ItemStoreData
	[System.Serializable]
	public class CSItemStoreData {
		public int m_ItemCount;
		public int m_CHCoinCount;
		public float m_Discount;		
		public string m_ItemIconName;
		public CSGlobalDefineScript.ITEMSTORE_TYPE m_ItemType;
		public string m_ItemNameCHT;
		public string m_ItemDescCHT;
	}
	
	public CSItemStoreData[] m_ItemStoreDataArray;

	public int	m_BaseLoveValue = 10;

	public int GetBaseLoveValue()
	{
		return m_BaseLoveValue;
	}
	
	public int	m_FeverMax = 1000;

	public int GetFeverMax()
	{
		return m_FeverMax;
	}

//
// 分數等級
//
	[System.Serializable]
	public class CSScoreRankRange {
		/// <summary>
		/// GetRank reads the limits by convention. An upper limit of -1 marks the open top range (3
		/// stars), and a lower limit of 0 marks the bottom range (1 star). Any other range is
		/// treated as lower-inclusive and upper-exclusive (2 stars).
		/// </summary>
		public int m_LowerLimit;
		public int m_UpperLimit;
	}

	[System.Serializable]
	public class CSScoreRankTable {
		/// <summary>
		/// GetRank picks this table when m_CoinCountMin &lt;= coinmax &lt; m_CoinCountMax: the
		/// minimum is included and the maximum is not.
		/// </summary>
		public int m_CoinCountMin; // CHC
		public int m_CoinCountMax; // CHC
		public CSScoreRankRange[] m_RankTable;
	}
	
	public CSScoreRankTable[] m_RankTableArray;

//
// 關卡通關數
//
	public class CSStageStarRank {
		public int	m_2StarRankScore;	// 星級二的分數
		public int	m_3StarRankScore;
	}

	/// <summary>
	/// Filled in file row order by Initialize. GetStarRank uses sceneIndex as a position in this
	/// list, so row order must match the scene indices.
	/// </summary>
	public List<CSStageStarRank> m_stageStarRank = new List<CSStageStarRank>();

	/// <summary>
	/// Holds the Time.time of the last referee draw. It is set at the end of Initialize and after
	/// each hourly redraw.
	/// </summary>
	protected float m_Timer;

	// Use this for initialization
	public void Initialize () 
	{
		// Each string is replaced in place by the result of GetString, so a second Initialize call
		// would feed already converted text back in.
		for (int i = 0; i < m_RefereeData.Length; i++) {
			m_RefereeData[i].m_RefereeNameCHT = CSLocalizedStringScript.GetString(m_RefereeData[i].m_RefereeNameCHT);
			m_RefereeData[i].m_RefereeDescCHT = CSLocalizedStringScript.GetString(m_RefereeData[i].m_RefereeDescCHT);
			for (int j = 0; j < m_RefereeData[i].m_RefereeAppreciateArray.Length; j++) {
				for (int h = 0; h < m_RefereeData[i].m_RefereeAppreciateArray[j].m_AppreciateDesc.Length; h++) {
					m_RefereeData[i].m_RefereeAppreciateArray[j].m_AppreciateDesc[h] = CSLocalizedStringScript.GetString(m_RefereeData[i].m_RefereeAppreciateArray[j].m_AppreciateDesc[h]);
				}
			}
		}
		
		for (int i = 0; i < m_SceneDataArray.Length; i++) {
			m_SceneDataArray[i].m_SceneNameCHT = CSLocalizedStringScript.GetString(m_SceneDataArray[i].m_SceneNameCHT);
			m_SceneDataArray[i].m_SceneDescCHT = CSLocalizedStringScript.GetString(m_SceneDataArray[i].m_SceneDescCHT);
		}
		
		for (int i = 0; i < m_SwimringDataArray.Length; i++) {
			m_SwimringDataArray[i].m_SwimringNameCHT = CSLocalizedStringScript.GetString(m_SwimringDataArray[i].m_SwimringNameCHT);
			m_SwimringDataArray[i].m_SwimringDescCHT = CSLocalizedStringScript.GetString(m_SwimringDataArray[i].m_SwimringDescCHT);
		}
		
		for (int i = 0; i < m_BikiniDataArray.Length; i++) {
			m_BikiniDataArray[i].m_BikiniNameCHT = CSLocalizedStringScript.GetString(m_BikiniDataArray[i].m_BikiniNameCHT);
			m_BikiniDataArray[i].m_BikiniDescCHT = CSLocalizedStringScript.GetString(m_BikiniDataArray[i].m_BikiniDescCHT);
		}
		
		for (int i = 0; i < m_ItemStoreDataArray.Length; i++) {
			m_ItemStoreDataArray[i].m_ItemNameCHT = CSLocalizedStringScript.GetString(m_ItemStoreDataArray[i].m_ItemNameCHT);
			m_ItemStoreDataArray[i].m_ItemDescCHT = CSLocalizedStringScript.GetString(m_ItemStoreDataArray[i].m_ItemDescCHT);
		}

		// Referees are drawn at random for every non-tutorial level; Update redraws them each
		// hour, also leaving tutorial levels out.
		foreach (CSSceneData sceneData in m_SceneDataArray) 
		{
			if (sceneData == null)
				continue;
			
			if (sceneData.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TUTORIAL)
				continue;
			
			foreach (CSSceneLevelData levelData in sceneData.m_LevelDataArray) 
			{
				// The integer overload of Random.Range excludes the upper bound, so this yields 0
				// to 3 and only the first four REFEREE_TYPE values are ever drawn.
				int randomReferee = UnityEngine.Random.Range(0, 4);
				levelData.m_RefereeType = (CSGlobalDefineScript.REFEREE_TYPE)randomReferee;
			}
		}

		// Splitting on both characters turns a CRLF line end into an empty entry. Only
		// InviteReward removes empty entries; for the other files, the single field an empty line
		// produces fails the field-count checks and the line is skipped.
		char[] lineSeparators = new char[] { '\n', '\r' };
		char[] fieldSeparators = new char[] { '\t' };

		TextAsset textAsset = null;

		// 邀請獎勵
		textAsset = Resources.Load("Data/InviteReward") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators, StringSplitOptions.RemoveEmptyEntries);
			// Starts at 1 to skip the header row. Rows with too few fields are skipped, but a
			// non-numeric field makes Int32.Parse throw and ends Initialize.
			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				if (entryArray.Length >= 4) {
					CSInviteReward data = new CSInviteReward();
					data.m_id = Int32.Parse(entryArray[0]);
					data.m_itemType = Int32.Parse(entryArray[1]);
					data.m_itemId = Int32.Parse(entryArray[2]);
					data.m_itemCount = Int32.Parse(entryArray[3]);
					m_inviteReward.Add(data);
				}
			}

			// The parsed values live in the list, so the text asset is released right away.
			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}

		// 商店
		textAsset = Resources.Load("Data/ShopMenuList") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);

			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				if (entryArray.Length >= 5) {
					CSShopItemData data = new CSShopItemData();
					data.m_shopId = Int32.Parse(entryArray[0]);
					data.m_itemId = Int32.Parse(entryArray[1]);
					data.m_itemCount = Int32.Parse(entryArray[2]);
					data.m_GCoin = Int32.Parse(entryArray[3]);
					data.m_CCoin = Int32.Parse(entryArray[4]);
					
					m_shopMenuList.Add(data);

					// The millions digit of the item id picks the category: 1 for bikinis, 2 for
					// swim rings. Any other row is only kept in m_shopMenuList.
					switch (data.m_itemId / 1000000) {
					case 1: // bikini
						{
							// For example, item id 1000003 gives category 1 and bikini type 2. The
							// result is used without a null check, so every bikini row needs a
							// matching entry in m_BikiniDataArray.
							CSBikiniData bikiniData = this.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)(data.m_itemId-1000001));
							// Both prices 0 gives a free present. Both nonzero gives ONLYBUY,
							// buying with C coins and renting with G coins. For example, G 500 and
							// C 0 gives BUYBYCOIN with price 500 and rent 0.
							if (data.m_GCoin==0 && data.m_CCoin==0) {
								bikiniData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.PRESENT_TYPE;
								bikiniData.m_BuyPrice = 0;
								bikiniData.m_RentPrice = 0;
							}else if (data.m_GCoin!=0 && data.m_CCoin!=0) {
								bikiniData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.ONLYBUY_TYPE;
								bikiniData.m_BuyPrice = data.m_CCoin;
								bikiniData.m_RentPrice = data.m_GCoin;
							}else if (data.m_CCoin!=0) {
								bikiniData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.BUYBYCHCOIN_TYPE;
								bikiniData.m_BuyPrice = data.m_CCoin;
								bikiniData.m_RentPrice = 0;
							}
							else if (data.m_GCoin!=0) {
								bikiniData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.BUYBYCOIN_TYPE;
								bikiniData.m_BuyPrice = data.m_GCoin;
								bikiniData.m_RentPrice = 0;
							}
						}
						break;
					case 2: // swimring
						{
							// Uses the same pricing rules as bikinis, with offset 2000001; for
							// example, 2000001 maps to swim ring type 0. A matching entry must
							// exist, since the result is not null-checked.
							CSSwimringData swimringData = this.GetSwimringData((CSGlobalDefineScript.SWIMRING_TYPE)(data.m_itemId-2000001));
							if (data.m_GCoin==0 && data.m_CCoin==0) {
								swimringData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.PRESENT_TYPE;
								swimringData.m_BuyPrice = 0;
								swimringData.m_RentPrice = 0;
							}else if (data.m_GCoin!=0 && data.m_CCoin!=0) {
								swimringData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.ONLYBUY_TYPE;
								swimringData.m_BuyPrice = data.m_CCoin;
								swimringData.m_RentPrice = data.m_GCoin;
							}else if (data.m_CCoin!=0) {
								swimringData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.BUYBYCHCOIN_TYPE;
								swimringData.m_BuyPrice = data.m_CCoin;
								swimringData.m_RentPrice = 0;
							}
							else if (data.m_GCoin!=0) {
								swimringData.m_BuyType = CSGlobalDefineScript.ITEMBUY_TYPE.BUYBYCOIN_TYPE;
								swimringData.m_BuyPrice = data.m_GCoin;
								swimringData.m_RentPrice = 0;
							}
						}
						break;
					}
				}
			}
			
			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}

		// 關卡評星
		textAsset = Resources.Load("Data/StageStarRank") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);

			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				// Column 0 is not read. Only the 2-star and 3-star thresholds are stored, in row
				// order.
				if (entryArray.Length >= 3) {
					CSStageStarRank data = new CSStageStarRank();
					data.m_2StarRankScore = Int32.Parse(entryArray[1]);
					data.m_3StarRankScore = Int32.Parse(entryArray[2]);
					
					m_stageStarRank.Add(data);
				}
			}

			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}	
		
		// 每日登入獎勵
		textAsset = Resources.Load("Data/LoginReward") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);

			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				if (entryArray.Length >= 4) {
					CSLoginReward data = new CSLoginReward();
					data.m_id = Int32.Parse(entryArray[0]);
					data.m_itemType = Int32.Parse(entryArray[1]);
					data.m_itemValue = Int32.Parse(entryArray[2]);
					data.m_itemCount = Int32.Parse(entryArray[3]);

					m_loginReward.Add(data);
				}
			}

			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}	
		
		// 相簿獎勵
		textAsset = Resources.Load("Data/AlbumReward") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);
			
			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				// Needs seven columns: the suit id, then a type/value/count triple for the great
				// reward followed by one for the excellent reward.
				if (entryArray.Length >= 7) {
					CSAlbumReward data = new CSAlbumReward();
					data.m_suitId = Int32.Parse(entryArray[0]);
					data.m_greatItemType = Int32.Parse(entryArray[1]);
					data.m_greatItemValue = Int32.Parse(entryArray[2]);
					data.m_greatItemCount = Int32.Parse(entryArray[3]);
					data.m_excellentItemType = Int32.Parse(entryArray[4]);
					data.m_excellentItemValue = Int32.Parse(entryArray[5]);
					data.m_excellentItemCount = Int32.Parse(entryArray[6]);

					m_albumReward.Add(data);
				}
			}
			
			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}	

		// Support
		textAsset = Resources.Load("Data/Support") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);
			
			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				if (entryArray.Length >= 2) {
					// There is no break, so if several rows start with "facebook", the last one
					// wins. Without a match, the default message stays.
					if (entryArray[0] == "facebook") {
						m_facebookPostMessage = entryArray[1];
					}
				}
			}
			
			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}

		// review 網址
		textAsset = Resources.Load("Data/ReviewLink") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);
			
			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				if (entryArray.Length >= 2) {
					// The match ignores case, and the break keeps the first android row. Without
					// one, m_reviewURL stays empty.
					if (entryArray[0].ToLower() == "android") {
						m_reviewURL = entryArray[1];
						break;
					}
				}
			}
			
			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}

		// IAH主題名
		textAsset = Resources.Load("Data/IAHStageName") as TextAsset;
		if (textAsset != null) {
			System.String[] textArray = textAsset.text.Split(lineSeparators);
			
			for (int i = 1; i < textArray.Length; ++i) {
				System.String[] entryArray = textArray[i].Split(fieldSeparators);
				if (entryArray.Length >= 2) {
					// Only the second column is kept, in file order.
					m_iahStageNames.Add(entryArray[1]);
				}
			}
			
			Resources.UnloadAsset(textAsset);
			textAsset = null;
		}

		// Starts the hourly referee timer used by Update.
		m_Timer = Time.time;
	}

	/// <summary>
	/// These lists are only appended to by Initialize, so they stay empty until it runs and would
	/// gain duplicates if it ran twice.
	/// </summary>
	public List<CSInviteReward> m_inviteReward = new List<CSInviteReward>();
	public List<CSShopItemData> m_shopMenuList = new List<CSShopItemData>();

	public List<CSLoginReward> m_loginReward = new List<CSLoginReward>();
	public List<CSAlbumReward> m_albumReward = new List<CSAlbumReward>();

	public List<System.String> m_iahStageNames = new List<System.String>();

	void	Awake()
	{
		// If several copies exist, the last one to run Awake becomes the instance.
		s_instance = this;
	}
	
	void	OnDestroy()
	{
		// The instance is cleared only if it is this object, so destroying an older copy leaves a
		// newer instance in place.
		if (this == s_instance) {
			s_instance = null;
		}
	}

	public	string			m_reviewURL = String.Empty;
	/// <summary>
	/// Replaced by the last "facebook" row of Data/Support, if that row exists.
	/// </summary>
	public	string			m_facebookPostMessage = "Les's play SlidingAngel.";

	// 假裁判，每小時換一次配置
	protected	void	Update()
	{
		// Time.time counts seconds since startup, so 3600 means one hour. The redraw uses the same
		// random range and tutorial skip as Initialize.
		if (Time.time-m_Timer >= 3600) {

			foreach (CSSceneData sceneData in m_SceneDataArray) {
				if (sceneData == null || sceneData.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TUTORIAL)
					continue;
				
				foreach (CSSceneLevelData levelData in sceneData.m_LevelDataArray) {
					int		referee = UnityEngine.Random.Range(0, 4);
					
					levelData.m_RefereeType = (CSGlobalDefineScript.REFEREE_TYPE)referee;
				}
			}
				
			m_Timer = Time.time;
		}
	}
	
	public float GetAppreciate(CSGlobalDefineScript.REFEREE_TYPE referee, CSGlobalDefineScript.ATTRIBUTE_TYPE att, int attvalue)
	{
		return 0;
	}
	
	//Get By Type
	public CSRefereeData GetRefereeData(CSGlobalDefineScript.REFEREE_TYPE type)
	{
		// Returns the first entry whose type matches, skips null slots, and returns null when
		// nothing matches. The other type lookups below work the same way.
		foreach (CSRefereeData data in m_RefereeData) {
			if (data == null)
				continue;
			if (data.m_RefereeType == type)
				return data;
		}
		
		return null;
	}
	
	public CSSceneData GetSceneData(CSGlobalDefineScript.SCENE_TYPE type)
	{
		foreach (CSSceneData data in m_SceneDataArray) {
			if (data == null)
				continue;
			if (data.m_SceneType == type)
				return data;
		}
		
		return null;
	}
	
	public CSAngelData GetAngelData(CSGlobalDefineScript.ANGEL_TYPE type)
	{
		foreach (CSAngelData data in m_AngelDataArray) {
			if (data == null)
				continue;
			if (data.m_AngelType == type)
				return data;
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the array position instead of the entry, or -1 when no ring has this type.
	/// </summary>
	public int GetSwimringDataIndex(CSGlobalDefineScript.SWIMRING_TYPE type)
	{		
		for (int i = 0; i < m_SwimringDataArray.Length; i++) {
			if (m_SwimringDataArray[i] == null)
				continue;
			if (m_SwimringDataArray[i].m_SwimringType == type)
				return i;
		}
		return -1;
	}

	public CSSwimringData GetSwimringData(CSGlobalDefineScript.SWIMRING_TYPE type)
	{
		foreach (CSSwimringData data in m_SwimringDataArray) {
			if (data == null)
				continue;
			if (data.m_SwimringType == type)
				return data;
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the array position instead of the entry, or -1 when no bikini has this type.
	/// </summary>
	public int GetBikiniDataIndex(CSGlobalDefineScript.BIKINI_TYPE type)
	{
		for (int i = 0; i < m_BikiniDataArray.Length; i++) {
			if (m_BikiniDataArray[i] == null)
				continue;
			if (m_BikiniDataArray[i].m_BikiniType == type)
				return i;
		}
		return -1;
	}

	public CSBikiniData GetBikiniData(CSGlobalDefineScript.BIKINI_TYPE type)
	{
		foreach (CSBikiniData data in m_BikiniDataArray) {
			if (data == null)
				continue;
			if (data.m_BikiniType == type)
				return data;
		}
		
		return null;
	}
	
	public CSItemStoreData GetItemStoreData(CSGlobalDefineScript.ITEMSTORE_TYPE type)
	{
		foreach (CSItemStoreData data in m_ItemStoreDataArray) {
			if (data == null)
				continue;
			if (data.m_ItemType == type)
				return data;
		}
		
		return null;
	}
	
	public CSGlobalDefineScript.STARRNAK_TYPE GetStarRank(int sceneIndex, int score)
	{
		// A score of 0 gives RANK_MAX, meaning no star rank, before the list is touched.
		if (score == 0)
			return CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX;
		
		// Thresholds are checked highest first. For example, with 3-star at 5000 and 2-star at
		// 3000, a score of 4000 returns RANK_2STAR. sceneIndex must be below the list count or the
		// indexer throws.
		if (score >= m_stageStarRank[sceneIndex].m_3StarRankScore) {
			return CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR;
		}
		if (score >= m_stageStarRank[sceneIndex].m_2StarRankScore) {
			return CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR;
		}
		
		return CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR;
	}
	
	public CSGlobalDefineScript.STARRNAK_TYPE GetRank(int score, int coinmax)
	{		
		CSGlobalDefineScript.STARRNAK_TYPE rank = CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX;
		
		// Scans the tables for the first one whose coin range holds coinmax, and returns at the
		// first range the score fits. For example, with ranges {0,1000}, {1000,3000} and
		// {3000,-1}, a score of 2000 fails the first range and returns RANK_2STAR from the second.
		// If nothing matches, the result is RANK_MAX.
		foreach (CSScoreRankTable rankTable in m_RankTableArray) {
			if (rankTable == null)
				continue;
			if (rankTable.m_CoinCountMin <= coinmax && rankTable.m_CoinCountMax > coinmax) {
				
				foreach (CSScoreRankRange rankRange in rankTable.m_RankTable) {
					if (rankRange.m_UpperLimit == -1) {
						if (score >= rankRange.m_LowerLimit) {
							rank = CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR;
						}
					} else if (rankRange.m_LowerLimit == 0) {
						if (score < rankRange.m_UpperLimit) {
							rank = CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR;						
						}
					} else if (score >= rankRange.m_LowerLimit && score < rankRange.m_UpperLimit){
						rank = CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR;
					}
					
					if (rank != CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX) {						
						return rank;
					}
				}
			}
		}
		
		return rank;
	}

	static public	int		GetSceneIndex(CSGlobalDefineScript.SCENE_TYPE sceneType, int sceneLevel)
	{
		// Four levels per scene, starting at SCENE_SEA (3). For example, type 4 at level 2
		// gives (4-3)*4+2 = 6. Any result outside 0..15 falls back to 0.
		int index = (sceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA)*4+sceneLevel;
		
		if (index < 0 || index >= CSGlobalDefineScript.TRACK_COUNT)
			index = 0;

		return index;
	}

	static public	int		GetStageIndex(CSGlobalDefineScript.SCENE_TYPE sceneType, int sceneLevel)
	{
		// Remaps the same scene-and-level index used by GetSceneIndex. For example, SCENE_SEA
		// level 2 gives index 2, which maps to 8. An out-of-range index maps through slot 0 to 0.
		int		[]indexAry = { 0, 1, 8, 12, 2, 3, 9, 13, 4, 5, 10, 14, 6, 7, 11, 15 };
		int index = (sceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA)*4+sceneLevel;
		
		if (index < 0 || index >= indexAry.Length)
			index = 0;
		
		return indexAry[index];
	}

	static public  int     GetShopId(int category, int dataIndex)
	{
		// For example, category 2 and data index 4 give 205. Ids stay distinct across categories
		// only while dataIndex is below 99.
		return (category * 100) + dataIndex + 1;
	}

	//--------------------------
	static public  CSShopItemData   GetShopItemData(int category, int dataIndex)
	{
		return GetShopItemData( CSDataBaseScript.GetShopId(category, dataIndex) );
	}

	static public  CSShopItemData   GetShopItemData(int shopId)
	{
		// Returns null if there is no instance yet or no row matches. The list stays empty until
		// Initialize has run.
		if (instance != null) {
			foreach (CSDataBaseScript.CSShopItemData shopItemData in instance.m_shopMenuList) {
				if (shopItemData.m_shopId == shopId) {
					return shopItemData;
				}
			}
		}

		return null;
	}

	private bool IsDigits(string str)
	{
		// Allows a leading sign followed by digits. A lone "+" or "-" also returns true, because
		// the loop has nothing to check.
		if(String.IsNullOrEmpty(str) || str.Length == 0) return false;
		if( (str[0] != '-' && str[0] != '+') && (str[0] < '0' || str[0] > '9') ) return false;
		for (int i = 1; i < str.Length; i++) {
			if(str[i] < '0' || str[i] > '9') return false;
		}
		return true;
	}

	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the shop lookups read it through the instance
	/// property.
	/// </summary>
	static protected CSDataBaseScript s_instance = null;
	static public CSDataBaseScript instance
	{
		get { return s_instance; }
	}

	//--------------------------
	public class CSInviteReward {
		public int  m_id;
		public int  m_itemType;
		public int  m_itemId;
		public int  m_itemCount;
	}

	/// <summary>
	/// One row of Data/ShopMenuList. m_shopId matches the values from GetShopId, and the millions
	/// digit of m_itemId selects the category.
	/// </summary>
	public class CSShopItemData	{
		public int	m_shopId;
		public int  m_itemId;
		public int  m_itemCount;
		public int	m_GCoin;
		public int	m_CCoin;
	}

	/// <summary>
	/// One row of Data/LoginReward, with columns 0 to 3 in field order.
	/// </summary>
	public class CSLoginReward {
		public int  m_id;
		public int  m_itemType;
		public int  m_itemValue;
		public int  m_itemCount;
	}

	public class CSAlbumReward {
		public int  m_suitId;
		public int  m_greatItemType;
		public int  m_greatItemValue;
		public int  m_greatItemCount;
		public int  m_excellentItemType;
		public int  m_excellentItemValue;
		public int  m_excellentItemCount;
	}
}
