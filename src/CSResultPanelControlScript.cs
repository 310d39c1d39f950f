/*
 * Runs the result panel: on Start it shows the selected photo and its grade badge, looks up the
 * star rank for this score, and takes the gold collected as the reward. It saves bests and totals
 * once the tutorial has reached the home-button step, then asks the server for the scene's pass
 * ranking. When the ranking reply event fires, each rank row is activated and told its index
 * through SendMessage("Initial"). The handler is attached only while the panel is enabled.
 */
using UnityEngine;

public class CSResultPanelControlScript : MonoBehaviour {
	
	public UITexture		m_SelectPhoto;
	public UISprite			m_PhotoRank;
	
	public GameObject[]		m_RankInfo;
	public GameObject		m_Reward;
	
	public CSHUDScoreScript	m_RewardCoinCount;

	public GameObject		m_PhotoRankShinning;
	
	///////////////////////
	public UIButton			m_FB;
	public UIButton			m_Save;
	public UIButton			m_Retry;
	///////////////////////
	
	protected CSGlobalDefineScript.STARRNAK_TYPE  m_StarRank;
	
	protected int m_GetCoin;
	
	void OnEnable()
	{
		CSReceivePacketScript.onGetPassRankCompleted += OnGetPassRankCompleted;
	}
	
	void OnDisable()
	{
		CSReceivePacketScript.onGetPassRankCompleted -= OnGetPassRankCompleted;
	}
	
	void OnGetPassRankCompleted(int result)
	{
		for(int i = 0; i < m_RankInfo.Length; ++i)
		{
			m_RankInfo[i].SetActive(true);
			// The row index reaches CSResultRankInfoScript.Initial; DontRequireReceiver keeps rows
			// without that method from raising an error.
			m_RankInfo[i].SendMessage("Initial", i, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void Start () {
		SetPhotoRank();

		GetStarRank();
		GetCoin();
		
		// During earlier tutorial steps nothing is saved. At PRESS_HOME_BUTTON and TUTORIAL_OVER
		// the share, save and retry buttons are disabled and CSTutorialStepScript.ChangeStep is
		// called.
		if(CSSaveDataScript.m_TutorialStep >= CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_HOME_BUTTON)
		{
			SaveData();
		}
		if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_HOME_BUTTON
		   || CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.TUTORIAL_OVER)
		{
			m_FB.isEnabled     = false;
			m_Save.isEnabled   = false;
			m_Retry.isEnabled  = false;
			
			CSTutorialStepScript.ChangeStep(true);
		}
			
		// Sent after SaveData, so any update-score packet from SaveData goes out before this
		// ranking request.
		CSSendPacketScript.SendGetPassRank(CSSelectScript.GetSelectSceneIndex());
	}
	
	void SetPhotoRank()
	{
		// Without a selected screenshot the photo, badge and shine are all hidden. With one,
		// EXCELLENT, GREAT and GOOD map to badge sprites and only EXCELLENT shows the shine, while
		// any other grade hides the badge.
		if(CSScreenShotDataScript.m_SelectTexture == null)
		{
			m_SelectPhoto.gameObject.SetActive(false);
			m_PhotoRank.gameObject.SetActive(false);
			m_PhotoRankShinning.SetActive(false);
		}
		else
		{
			NGUITools.SetActive(m_SelectPhoto.gameObject, false);
			m_SelectPhoto.material.SetTexture("_MainTex", CSScreenShotDataScript.m_SelectTexture);
			m_SelectPhoto.MarkAsChanged();
			NGUITools.SetActive(m_SelectPhoto.gameObject, true);
			
			m_PhotoRankShinning.SetActive(false);
			
			if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT)
			{
				m_PhotoRank.spriteName = "UIRank_1";
				m_PhotoRankShinning.SetActive(true);
			}
			else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
			{
				m_PhotoRank.spriteName = "UIRank_2";
			}
			else if(CSSelectScript.m_SelectPhotoRank == CSGlobalDefineScript.PHOTORANK_TYPE.GOOD)
			{
				m_PhotoRank.spriteName = "UIRank_3";
			}
			else
			{
				m_PhotoRank.gameObject.SetActive(false);
			}
		}
	}
	
	void GetStarRank()
	{
		m_StarRank = CSDataBaseScript.instance.GetStarRank(CSSelectScript.GetSelectSceneIndex(), CSSaveDataScript.m_GameplayScore);
	}
	
	void GetCoin()
	{
		// The reward here is the gold picked up during play, passed straight to the HUD counter.
		m_GetCoin = CSSaveDataScript.m_GameplayGold;
		m_RewardCoinCount.SetScore(m_GetCoin, 0);
	}
	
	/// <summary>
	/// Uses the same best-record rules as CSResultControlScript.SaveData, but the score is also
	/// sent to the server when it beats the stored best. The finished count, this run's reward and
	/// this run's rank are also stored in CSSaveDataScript before everything is persisted.
	/// </summary>
	void SaveData()
	{
		// save score
		CSSaveDataScript.CSThemeSceneSaveData themeSceneSaveData = CSSaveDataScript.m_ThemeSceneSaveData[(int)CSSelectScript.m_SelectScene.m_SceneType];
		int sceneLevel = CSSelectScript.m_SelectScene.m_SceneLevel - 1;
		
		if(themeSceneSaveData.m_IsFinishFirst[sceneLevel] == false)
		{
			themeSceneSaveData.m_IsFinishFirst[sceneLevel] = true;
			CSSaveDataScript.SaveSceneFirstFinish(CSSelectScript.m_SelectScene.m_SceneType, sceneLevel);
		}
		
		if(themeSceneSaveData.m_BestTime[sceneLevel] <= 0 || themeSceneSaveData.m_BestTime[sceneLevel] > CSSaveDataScript.m_GameplayTime)
		{
			themeSceneSaveData.m_BestTime[sceneLevel] = CSSaveDataScript.m_GameplayTime;
		}
		
		if(themeSceneSaveData.m_BestCombo[sceneLevel] < CSSaveDataScript.m_GameplayMaxCombo)
		{
			themeSceneSaveData.m_BestCombo[sceneLevel] = CSSaveDataScript.m_GameplayMaxCombo;
		}
		
		if(themeSceneSaveData.m_BestScore[sceneLevel] < CSSaveDataScript.m_GameplayScore)
		{
			themeSceneSaveData.m_BestScore[sceneLevel] = CSSaveDataScript.m_GameplayScore;
			CSSendPacketScript.SendUpdateScore(CSSaveDataScript.m_GameplayScore, CSSelectScript.GetSelectSceneIndex());
		}
		
		if(themeSceneSaveData.m_BestCoin[sceneLevel] < m_GetCoin)
		{
			themeSceneSaveData.m_BestCoin[sceneLevel] = m_GetCoin;
		}
		
		// star rank
		if(themeSceneSaveData.m_BestRank[sceneLevel] > m_StarRank)
		{
			themeSceneSaveData.m_BestRank[sceneLevel] = m_StarRank;
		}
		
		// save information
		CSSaveDataScript.m_GameplayReward = m_GetCoin;
		CSSaveDataScript.m_GameplayRank = m_StarRank;
		
		CSSaveDataScript.m_FinishedCount++;
		
		CSSaveDataScript.m_TotalCoins += m_GetCoin;
		CSSaveDataScript.SaveFinishedCount();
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
		CSMissionScript.Instance.CountRankRecord(m_StarRank);
		CSMissionScript.Instance.UpdateMission(true);
	}
}
