/*
 * Fills one row of the ranking list when sent Initial with its index. The player row shows this
 * run's score or the best score, friend rows show an entry from the scene's friend score list, and
 * rows without data are blanked. Rows then slide into slots 80 units apart with a stagger. Profile
 * pictures load asynchronously; every row hears every completion and keeps only the one for its
 * own id.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSResultRankInfoScript : MonoBehaviour {
	
	public enum RANK_TYPE
	{
		FRIEND_1, 
		FRIEND_2, 
		FRIEND_3, 
		FRIEND_4, 
		FRIEND_5, 
		PLAYER
	};
	
	public RANK_TYPE	m_RankType;
	public UITexture	m_PlayerPhoto;
	public UILabel		m_RankOrder;
	public UILabel		m_Score;
	public UISprite		m_RankStar1;
	public UISprite		m_RankStar2;
	public UISprite		m_RankStar3;
	
	public UISprite		m_TempPhoto;
	protected string	m_FacebookID;
	
	//////////////////////////////////////////
	void Awake()
	{
		CSFacebookScript.onGetProfilePictureCompleted += OnGetProfilePictureCompleted;
	}
	
	void OnDestroy()
	{
		CSFacebookScript.onGetProfilePictureCompleted -= OnGetProfilePictureCompleted;
	}
	
	void Initial(int order)
	{
		m_PlayerPhoto.gameObject.SetActive(false);
		m_TempPhoto.gameObject.SetActive(true);
		
		// Slot on screen, which can differ from the row index once the player's own position is
		// taken into account.
		int actualOrder = order;
		
		if(m_RankType == RANK_TYPE.PLAYER)
		{
			// facebook id
			m_FacebookID = CSFacebookScript.facebookID;
			CSFacebookScript.GetProfilePicture(m_FacebookID);
			
			// Before the tutorial ends, the player row shows this run's score labelled rank 1 in
			// the top slot.
			if(CSSaveDataScript.m_TutorialStep != CSSaveDataScript.TUTORIALSTEP_TYPE.END)
			{
				int score = CSSaveDataScript.m_GameplayScore;
				m_Score.GetComponent<CSHUDScoreScript>().SetScore(score, 0);
				m_RankOrder.text = "1";
				actualOrder = 0;
			}
			else
			{
				// set score
				int sceneIndex = CSSelectScript.GetSelectSceneIndex();
				int score = CSSaveDataScript.m_ThemeSceneSaveData[(int)CSSelectScript.m_SelectScene.m_SceneType].m_BestScore[CSSelectScript.m_SelectScene.m_SceneLevel - 1];
				m_Score.GetComponent<CSHUDScoreScript>().SetScore(score, 0);
				
				// set rank
				SetStarRank(score);

				// m_ScoreRank is 0-based, so the label shows it plus one. The slot is capped at 5,
				// the last row position, so a player at order 8 is labelled 9 but drawn in slot 5.
				actualOrder = CSSaveDataScript.m_ScoreRank[sceneIndex];
				m_RankOrder.text = (actualOrder + 1).ToString();
				
				if(actualOrder > 5)
					actualOrder = 5;
			}
		}
		else
		{
			bool isNoData = true;
			
			if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END)
			{
				int i = (int)m_RankType;
				int sceneIndex = CSSelectScript.GetSelectSceneIndex();
				
				System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int> > list = null;
				if(sceneIndex < CSSaveDataScript.m_FriendScoreList.Length)
				{
					list = CSSaveDataScript.m_FriendScoreList[sceneIndex];
				}
				
				if(list != null && i < list.Count)
				{
					m_FacebookID = list[i].Key;
					CSFacebookScript.GetProfilePicture(m_FacebookID);
					m_Score.GetComponent<CSHUDScoreScript>().SetScore(list[i].Value, 0);
					
					SetStarRank(list[i].Value);
					
					int playerOrder = CSSaveDataScript.m_ScoreRank[sceneIndex];
					
					// player not bigger than
					if(playerOrder <= i)
					{
						actualOrder = i + 1;
					}
					else
					{
						actualOrder = i;
					}
					m_RankOrder.text = (actualOrder + 1).ToString();

					isNoData = false;
				}
			}
			
			if(isNoData == true)
			{
				NoData();
				// An empty row takes the slot one below its index, leaving room for the player.
				actualOrder = (int)m_RankType + 1;
			}
		}
		
		order = actualOrder;
		
		// Example: slot 3 gives y = -240 and a 0.9 s delay; the row keeps its current x and slides
		// to x = 0.
		float moveTo = (-80 * order);
		transform.localPosition = new Vector3(transform.localPosition.x, moveTo, -1);
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0, moveTo, -1), 0.5f, EaseType.EaseOutSine, null, order * 0.3f);
	}

	void SetStarRank(int score)
	{
		// A score of 0 blacks out all stars without a table lookup; a rank outside the three cases
		// leaves the colors as they were.
		if(score == 0)
		{
			m_RankStar1.color = Color.black;
			m_RankStar2.color = Color.black;
			m_RankStar3.color = Color.black;
			return;
		}

		CSGlobalDefineScript.STARRNAK_TYPE rank = CSDataBaseScript.instance.GetStarRank(CSSelectScript.GetSelectSceneIndex(), score);
			
		switch(rank)
		{
		case CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR:
			m_RankStar1.color = Color.white;
			m_RankStar2.color = Color.white;
			m_RankStar3.color = Color.white;
			break;
			
		case CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR:
			m_RankStar1.color = Color.white;
			m_RankStar2.color = Color.white;
			m_RankStar3.color = Color.black;
			break;
			
		case CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR:
			m_RankStar1.color = Color.white;
			m_RankStar2.color = Color.black;
			m_RankStar3.color = Color.black;
			break;
		}
	}

	void NoData()
	{
		CSHUDScoreScript hudScore = m_Score.GetComponent<CSHUDScoreScript>();
		
		if(hudScore != null)
		{
			hudScore.SetScore(0, 0);
		}
		
		m_Score.text = "- - - - - - - - - - - -";
		m_TempPhoto.gameObject.SetActive(false);
		m_PlayerPhoto.gameObject.SetActive(false);
		m_RankOrder.gameObject.SetActive(false);
		
		m_RankStar1.color = Color.black;
		m_RankStar2.color = Color.black;
		m_RankStar3.color = Color.black;
	}
	
	void OnGetProfilePictureCompleted(string error , string fid, Texture2D texture)
	{
		// Matching the id drops pictures requested by other rows; a row that never set an id
		// ignores all of them.
		if((error == null) && (m_FacebookID != null && m_FacebookID.Equals(fid)))
		{
			m_TempPhoto.gameObject.SetActive(false);
			
			NGUITools.SetActive(m_PlayerPhoto.gameObject, false);
			m_PlayerPhoto.material.SetTexture("_MainTex", texture);
			m_PlayerPhoto.MarkAsChanged();
			NGUITools.SetActive(m_PlayerPhoto.gameObject, true);
		}
	}
}
