/*
 * Fills one mission row from a CSMissionInfo. It sets the name and description, and chooses
 * between an active reward button and a disabled placeholder button. It passes the mission to the
 * reward button's CSTaskButtonScript, picks the reward icon from the reward class, and shows the
 * count label only for nonzero counts.
 */
using UnityEngine;

public class CSTaskContentScript : MonoBehaviour {
	public UISprite 	m_TaskLabel;
	public UILabel		m_TaskName;
	public UILabel		m_TaskDesc;
	
	public UISprite		m_RewardIcon;
	public UILabel		m_RewardCount;
	
	public UIButton		m_RewardButton;
	public UISprite     m_RewardButtonSprite;
    public UILabel      m_RewardButtonLabel;
	public UIButton		m_NoButton;
	
	/// <summary>
	/// The first weekly mission (index 0) always shows the reward button. When incomplete, its
	/// label reads the not-yet text; when complete, the label keeps its prefab text, and
	/// CSTaskButtonScript ignores weekly clicks either way. Other missions show the reward button
	/// only when completed.
	/// </summary>
	public void InitialMission(CSMissionInfo missionInfo, string name) {
		m_TaskName.text = name;
		m_TaskDesc.text = missionInfo.m_descript;

        if (missionInfo.m_missionClass == CSMissionScript.MISSION_CLASS.WEEKLY &&
            missionInfo.m_missionIndex == 0) {
            m_RewardButton.gameObject.SetActive(true);
            m_NoButton.gameObject.SetActive(false);

            if (!missionInfo.m_completed) {
                m_RewardButtonLabel.text = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.TASKYET);
            }
        } else {
            if (missionInfo.m_completed) {
                m_RewardButton.gameObject.SetActive(true);
                m_NoButton.gameObject.SetActive(false);
            } else {
                m_RewardButton.gameObject.SetActive(false);
                m_NoButton.gameObject.SetActive(true);
                m_NoButton.isEnabled = false;
            }
        }

        // The button reads this mission on click, so it must be set before any click can occur.
        CSTaskButtonScript taskButton = m_RewardButton.GetComponent<CSTaskButtonScript>();
        if (taskButton != null) {
            taskButton.missionInfo = missionInfo;
        }
		
		if(missionInfo.m_rewardClass == MISSION_REWARD.BIKINI) {
			CSDataBaseScript.CSBikiniData bikiniData = CSDataBaseScript.instance.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)missionInfo.m_rewardEnum);
			m_RewardIcon.spriteName = bikiniData.m_BikiniIconName;
			m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		}else if(missionInfo.m_rewardClass == MISSION_REWARD.COIN) {
			m_RewardIcon.spriteName = "UICOIN";
			m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		}else if(missionInfo.m_rewardClass == MISSION_REWARD.CHILDHOODCOIN) {
			m_RewardIcon.spriteName = "UICHCoin";
			m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		}else if(missionInfo.m_rewardClass == MISSION_REWARD.ITEM) {
			// This uses the same mapping as CSTaskButtonScript.UpdateUI, for example reward enum 2
			// to item id 6, so the two must change together.
			int rewardId = missionInfo.m_rewardEnum * 3;
			CSDataBaseScript.CSItemStoreData itemData = CSDataBaseScript.instance.GetItemStoreData((CSGlobalDefineScript.ITEMSTORE_TYPE)rewardId);
			m_RewardIcon.spriteName = itemData.m_ItemIconName;
			m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		}else if(missionInfo.m_rewardClass == MISSION_REWARD.SWIMRING) {
			CSDataBaseScript.CSSwimringData swimringData = CSDataBaseScript.instance.GetSwimringData((CSGlobalDefineScript.SWIMRING_TYPE)missionInfo.m_rewardEnum);
			m_RewardIcon.spriteName = swimringData.m_SwimringIconName;
			m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		}
		
		
		// A count of 0 hides the label; otherwise it reads, for example, "x5".
		if(missionInfo.m_rewardCount == 0) {
			m_RewardCount.gameObject.SetActive(false);
		}else {
			m_RewardCount.gameObject.SetActive(true);
			m_RewardCount.text = "x" + missionInfo.m_rewardCount.ToString();
		}
		
	}
}
