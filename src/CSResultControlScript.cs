/*
 * Builds the end-of-level result screen once on Start. It derives a star rank from the gameplay
 * score and the scene's total gold, animates that many stars and picks a referee remark for the
 * rank. It then computes the coin reward from the level's base values and the photo grade, and
 * writes new bests, totals and mission counters. The rank must be set before the star, remark,
 * coin and save steps, and the coin total before saving, because each later step reads those
 * fields. Record widgets animate the figures and, on a new record, send Shake back by name, which
 * jitters this panel for a quarter second.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSResultControlScript : MonoBehaviour {

	public UISprite		m_RankLevl1;
	public UISprite		m_RankLevl2;
	public UISprite		m_RankLevl3;
	public UISprite		m_RefereePhoto;
	public UILabel		m_RefereeTalk;
	public UITexture	m_SelectPhoto;
	public UISprite		m_FallWaterPic;
	
	public CSScoreRankTable[]  m_RankTableArray;
	
	public CSResultRecordScript m_TimeRecordScript;
	public CSResultRecordScript m_ComboRecordScript;
	public CSResultRecordScript m_ScoreRecordScript;
	public CSResultRecordScript m_PhotoBounsRecordScript;
	public CSResultRecordScript m_CoinRecordScript;
	
	public CSResultCoinScript m_ResultCoinScript;
	
	[System.Serializable]
	public class CSScoreRankRange
	{
		public int m_LowerLimit;
		public int m_UpperLimit;
	}
	
	[System.Serializable]
	public class CSScoreRankTable
	{
		public int m_CoinCountMin;
		public int m_CoinCountMax;
		public CSScoreRankRange[] m_RankTable;
	}
	
	protected CSGlobalDefineScript.STARRNAK_TYPE m_Rank;
	
	protected int m_GetCoin;
	
	protected bool m_IsShake;
	protected float m_Timer;
	
	/// <summary>
	/// Fetched in Start before GetCoin, which reads its m_Prefer to decide whether the photo bonus
	/// gets the 1.5 multiplier.
	/// </summary>
	protected CSDataBaseScript.CSRefereeData m_RefereeData;
	
	void Start()
	{
		m_RankLevl1.gameObject.SetActive(false);
		m_RankLevl2.gameObject.SetActive(false);
		m_RankLevl3.gameObject.SetActive(false);
		
		if(m_SelectPhoto)
		{
			NGUITools.SetActive(m_SelectPhoto.gameObject, false);
			// The widget is deactivated while its material texture is replaced and marked changed,
			// then reactivated so it is drawn with the selected screenshot.
			m_SelectPhoto.material.SetTexture("_MainTex", CSScreenShotDataScript.m_SelectTexture);
			m_SelectPhoto.MarkAsChanged();
			NGUITools.SetActive(m_SelectPhoto.gameObject, true);
			
			m_FallWaterPic.gameObject.SetActive(false);
		}
		
		m_RefereeData = CSDataBaseScript.instance.GetRefereeData(CSSelectScript.SelectReferee);
		m_RefereePhoto.spriteName = m_RefereeData.m_RefereePhotoName;

		// get result
		GetRank();
		UpdateRankStar();
		UpdateRankJudge();
		GetCoin();
		
		SaveData();
	}
	
	/// <summary>
	/// Acts only while m_IsShake is set by Shake. Every frame it puts the panel at a random offset
	/// within 10 units and tilts it up to 2 degrees. Once 0.25 s have passed since Shake, it
	/// restores zero position, unit scale and no rotation.
	/// </summary>
	void Update()
	{
		// shake
		if(m_IsShake)
		{
			// move
			transform.localPosition = new Vector3(Random.Range(-10.0f, 10.0f), Random.Range(-10.0f, 10.0f), transform.localPosition.z);
			
			// rotate
			transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-2.0f, 2.0f));
			
			// check
			if(Time.time - m_Timer >= 0.25f)
			{
				// reset timer
				m_Timer = 0.0f;
				
				// stop shake
				m_IsShake = false;
				
				// reset position
				transform.localPosition = Vector3.zero;
				
				// reset scale
				transform.localScale = Vector3.one;
				
				// reset rotation
				transform.localRotation = Quaternion.identity;
			}
		}
	}
	
	/// <summary>
	/// Reward is the level's base reward times 6, 3 or 1 for three, two or one stars, and zero for
	/// any other rank. A photo bonus is added: the base bonus, times 1.5 truncated when the referee
	/// prefers the photo's attribute, then times 6, 4, 2 or 1 for EXCELLENT, GREAT, GOOD or BAD,
	/// and zero for any other grade. Example: base reward 100 at two stars gives 300; base bonus 25
	/// with a preferred attribute gives 37, GREAT makes 148, total 448.
	/// </summary>
	void GetCoin()
	{
		m_GetCoin = 0;
		CSDataBaseScript.CSSceneData sceneData = CSDataBaseScript.instance.GetSceneData(CSSelectScript.m_SelectScene.m_SceneType);
		if(sceneData == null)
		{
			// Without scene data the reward stays 0 and no photo bonus is added.
			return;
		}
		
		if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR)
		{
			// m_SceneLevel is 1-based, so level 1 reads entry 0 of the level data array.
			m_GetCoin = sceneData.m_LevelDataArray[CSSelectScript.m_SelectScene.m_SceneLevel - 1].m_LevelRewardBaseValue * 6;
		}
		else if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR)
		{
			m_GetCoin = sceneData.m_LevelDataArray[CSSelectScript.m_SelectScene.m_SceneLevel - 1].m_LevelRewardBaseValue * 3;
		}
		else if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR)
		{
			m_GetCoin = sceneData.m_LevelDataArray[CSSelectScript.m_SelectScene.m_SceneLevel - 1].m_LevelRewardBaseValue;
		}
		
		// calculate photo bounus
		int bonusCoin = sceneData.m_LevelDataArray[CSSelectScript.m_SelectScene.m_SceneLevel - 1].m_PhotoBonusBaseValue;
		if(m_RefereeData.m_Prefer == CSSelectScript.m_SelectPhotoAttribute)
		{
			bonusCoin = (int)(bonusCoin * 1.5f);
		}
		if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT)
		{
			bonusCoin *= 6;
		}
		else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
		{
			bonusCoin *= 4;
		}
		else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.GOOD)
		{
			bonusCoin *= 2;
		}
		else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.BAD)
		{
		}
		else
		{
			bonusCoin = 0;
		}
		m_GetCoin += bonusCoin;
	}
	
	/// <summary>
	/// Reached by name through SendMessage from CSResultRecordScript.NewRecordFinish; stores the
	/// start time that Update measures the 0.25 s shake against.
	/// </summary>
	void Shake()
	{
		m_IsShake = true;
		m_Timer = Time.time;
	}
	
	/// <summary>
	/// A record widget gets the previous best as its record value only when this run beats it, so
	/// that widget can show its new-record badge. Otherwise it gets a sentinel (negative infinity
	/// for time, 99999999 for counts) that the badge test does not meet unless the count reaches
	/// it. Bests change in memory first; the save calls at the end persist them.
	/// </summary>
	void SaveData()
	{
		// save score
		CSSaveDataScript.CSThemeSceneSaveData themeSceneSaveData = CSSaveDataScript.m_ThemeSceneSaveData[(int)CSSelectScript.m_SelectScene.m_SceneType];
		int sceneLevel = CSSelectScript.m_SelectScene.m_SceneLevel - 1;
		
		// First completion of this level is flagged and saved right away, once per level.
		if(themeSceneSaveData.m_IsFinishFirst[sceneLevel] == false)
		{
			themeSceneSaveData.m_IsFinishFirst[sceneLevel] = true;
			CSSaveDataScript.SaveSceneFirstFinish(CSSelectScript.m_SelectScene.m_SceneType, sceneLevel);
		}
			
		// A stored best time of 0 or less counts as no time yet, so any time replaces it;
		// otherwise a lower time wins.
		if(themeSceneSaveData.m_BestTime[sceneLevel] <= 0 || themeSceneSaveData.m_BestTime[sceneLevel] > CSSaveDataScript.m_GameplayTime)
		{
			m_TimeRecordScript.StartTime(CSSaveDataScript.m_GameplayTime, themeSceneSaveData.m_BestTime[sceneLevel]);
			themeSceneSaveData.m_BestTime[sceneLevel] = CSSaveDataScript.m_GameplayTime;
		}
		else
		{
			m_TimeRecordScript.StartTime(CSSaveDataScript.m_GameplayTime, float.NegativeInfinity);
		}
		
		if(themeSceneSaveData.m_BestCombo[sceneLevel] < CSSaveDataScript.m_GameplayMaxCombo)
		{
			m_ComboRecordScript.StartValue(CSSaveDataScript.m_GameplayMaxCombo, themeSceneSaveData.m_BestCombo[sceneLevel]);
			themeSceneSaveData.m_BestCombo[sceneLevel] = CSSaveDataScript.m_GameplayMaxCombo;
		}
		else
		{
			m_ComboRecordScript.StartValue(CSSaveDataScript.m_GameplayMaxCombo, 99999999);
		}
		
		if(themeSceneSaveData.m_BestScore[sceneLevel] < CSSaveDataScript.m_GameplayScore)
		{
			m_ScoreRecordScript.StartValue(CSSaveDataScript.m_GameplayScore, themeSceneSaveData.m_BestScore[sceneLevel]);
			themeSceneSaveData.m_BestScore[sceneLevel] = CSSaveDataScript.m_GameplayScore;
		}
		else
		{
			m_ScoreRecordScript.StartValue(CSSaveDataScript.m_GameplayScore, 99999999);
		}
		
		m_PhotoBounsRecordScript.StartValue(CSSaveDataScript.m_GameplayPhotoPluse, 99999999);
		if(themeSceneSaveData.m_BestCoin[sceneLevel] < m_GetCoin)
		{
			themeSceneSaveData.m_BestCoin[sceneLevel] = m_GetCoin;
		}
		m_CoinRecordScript.StartValue(m_GetCoin, 99999999);
		
		// Receives the total before this run's coins are added below, together with the amount to
		// add.
		m_ResultCoinScript.StartAddCoin(CSSaveDataScript.m_TotalCoins, m_GetCoin);
		
		// star rank
		if(themeSceneSaveData.m_BestRank[sceneLevel] > m_Rank)
		{
			themeSceneSaveData.m_BestRank[sceneLevel] = m_Rank;
		}
		
		// save information
		CSSaveDataScript.m_TotalCoins += m_GetCoin;
		CSSaveDataScript.SaveCoins();
		CSSaveDataScript.SaveScene();
		CSSaveDataScript.SaveItem();
		CSSaveDataScript.SaveRank(CSSelectScript.GetSelectSceneIndex());
		
		// count each photo rank
		if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT)
		{
			CSMissionScript.Instance.CountExcellentPhoto();
		}
		else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
		{
			CSMissionScript.Instance.CountGreatPhoto();
		}
		else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.GOOD)
		{
			CSMissionScript.Instance.m_isGetGoodPhoto = true;
		}
		
		// count coin and rank record
		CSMissionScript.Instance.CountCoinRecord(m_GetCoin);
		CSMissionScript.Instance.CountRankRecord(m_Rank);
		CSMissionScript.Instance.UpdateMission(true);
	}

	void GetRank()
	{
		m_Rank = CSDataBaseScript.instance.GetRank(CSSaveDataScript.m_GameplayScore, CSSaveDataScript.m_GameplaySceneTotalGold);
	}
	
	/// <summary>
	/// Shows one, two or three stars with start delays of 1.0, 1.5 and 2.0 seconds so they land in
	/// sequence; any other rank shows none.
	/// </summary>
	void UpdateRankStar()
	{
		if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR)
		{
			RankStarShow(m_RankLevl1, true, 1.0f);
			RankStarShow(m_RankLevl2, true, 1.0f + 0.5f);
			RankStarShow(m_RankLevl3, true, 1.0f + 1.0f);
		}
		else if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR)
		{
			RankStarShow(m_RankLevl1, true, 1.0f);
			RankStarShow(m_RankLevl2, true, 1.0f + 0.5f);
		}
		else if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR)
		{
			RankStarShow(m_RankLevl1, true, 1.0f);
		}
	}
	
	/// <summary>
	/// Each star starts invisible with its parent at ten times size. After the delay, over 0.75 s,
	/// the parent bounces down to scale 1 (0.5 when not full) while the star fades to opaque white.
	/// </summary>
	void RankStarShow(UISprite star, bool full, float delay)
	{
		star.gameObject.SetActive(true);

		Vector3 scale = Vector3.one;
		if(!full)
		{
			scale = Vector3.one * 0.5f;
		}

		star.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		star.transform.parent.localScale = Vector3.one * 10;
		
		CSCommonFunctionScript.LocalScaleTo(star.transform.parent, scale, 0.75f, EaseType.EaseOutBounce, null, delay);
		CSCommonFunctionScript.ColorTo(star, Color.white, 0.75f, EaseType.EaseOutQuad, null, delay);
	}
	
	/// <summary>
	/// Picks one remark for the rank tier; Random.Range with int arguments excludes the upper
	/// bound, so indices run 0 to 3 and each remark array needs at least four entries. Three stars
	/// use tier 2, two stars tier 1, and every other rank tier 0. RANK_MAX returns early and leaves
	/// the label unchanged.
	/// </summary>
	void UpdateRankJudge()
	{
		// do not use
		if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX)
		{
			return;
		}
		CSDataBaseScript.CSRefereeData refereeData = CSDataBaseScript.instance.GetRefereeData(CSSelectScript.SelectReferee);
				
		if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR)
		{
			m_RefereeTalk.text = refereeData.m_RefereeAppreciateArray[2].m_AppreciateDesc[Random.Range(0, 4)];
		}
		else if(m_Rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR)
		{
			m_RefereeTalk.text = refereeData.m_RefereeAppreciateArray[1].m_AppreciateDesc[Random.Range(0, 4)];
		}
		else
		{
			m_RefereeTalk.text = refereeData.m_RefereeAppreciateArray[0].m_AppreciateDesc[Random.Range(0, 4)];
		}
	}
}
