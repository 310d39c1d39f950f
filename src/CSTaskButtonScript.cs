/*
 * Handles the claim button on one mission row. Daily, tutorial and challenge claims are sent as
 * requests, and the reward is granted only when the static onGetTaskRewardCompleted event reports
 * success for this row's mission id. Any other mission class is granted locally at once. Both
 * paths then show the reward notification, rebuild the task list and may advance the tutorial
 * step. The event is subscribed in OnEnable and removed in OnDisable, so only enabled buttons
 * receive replies.
 */
using UnityEngine;

public class CSTaskButtonScript : MonoBehaviour {
    /// <summary>
    /// This is assigned by CSTaskContentScript.InitialMission, and every handler here dereferences
    /// it.
    /// </summary>
    public CSMissionInfo missionInfo { get; set; }

    void OnEnable () {
        CSReceivePacketScript.onGetTaskRewardCompleted += OnGetTaskRewardCompleted;
    }

    void OnDisable () {
        CSReceivePacketScript.onGetTaskRewardCompleted -= OnGetTaskRewardCompleted;
    }

    /// <summary>
    /// Every enabled button receives every reply. A nonzero result or a different task id is
    /// ignored, so only the button that sent the matching request grants the reward.
    /// </summary>
    void OnGetTaskRewardCompleted (int result, int taskId) {
        if (result != 0) {
            return;
        }

        if (missionInfo.m_missionId != taskId) {
            return;
        }

        CSMissionScript.Instance.SetObtainMissionReward(missionInfo);
        
        // ui update.
        UpdateUI();
		
		// update tutorial.
		UpdateTutorialStep();
    }
	
	/// <summary>
	/// Weekly missions and incomplete missions never claim from here. For the three daily classes,
	/// SendGetTaskReward gets 1; the tutorial class gets 2 and the challenge class gets 3. In these
	/// cases the UI waits for the reply event, whereas the default case grants the reward and
	/// updates the UI immediately.
	/// </summary>
	void OnClick() {
        if (missionInfo.m_missionClass == CSMissionScript.MISSION_CLASS.WEEKLY) {
            return;
        }

        if (missionInfo.m_completed == false) {
            return;
        }

		switch (missionInfo.m_missionClass) {
        case CSMissionScript.MISSION_CLASS.DIALY:
        case CSMissionScript.MISSION_CLASS.DIALY_2:
        case CSMissionScript.MISSION_CLASS.DIALY_3:
            CSSendPacketScript.SendGetTaskReward(1, missionInfo.m_missionId);
            break;

        case CSMissionScript.MISSION_CLASS.TUTORIAL:
            CSSendPacketScript.SendGetTaskReward(2, missionInfo.m_missionId);
            break;

        case CSMissionScript.MISSION_CLASS.CHALLENGE:
            CSSendPacketScript.SendGetTaskReward(3, missionInfo.m_missionId);
            break;

        default:
            CSMissionScript.Instance.ObtainMissionReward(missionInfo);
            UpdateUI();
			
			// update tutorial.
			UpdateTutorialStep();
            break;
        }
    }

    /// <summary>
    /// Picks the notification icon and text from the reward class. A class that matches no branch
    /// leaves both values null and still shows the notification. Item rewards look up item id
    /// m_rewardEnum * 3, for example 2 becomes 6, which is the same mapping CSTaskContentScript
    /// uses.
    /// </summary>
    void UpdateUI() {
        string iconName = null;
        string descript = null;

        if (missionInfo.m_rewardClass == MISSION_REWARD.COIN) {
            iconName = "UICOIN";
            descript = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.COIN);
        } else if (missionInfo.m_rewardClass == MISSION_REWARD.CHILDHOODCOIN) {
            iconName = "UICHCoin";
            descript = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.CHILDHOODCOIN);
        } else if (missionInfo.m_rewardClass == MISSION_REWARD.BIKINI) {
            CSDataBaseScript.CSBikiniData bikiniData = CSDataBaseScript.instance.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)missionInfo.m_rewardEnum);
            iconName = bikiniData.m_BikiniIconName;
            descript = bikiniData.m_BikiniNameCHT;
        } else if (missionInfo.m_rewardClass == MISSION_REWARD.SWIMRING) {
            CSDataBaseScript.CSSwimringData swimringData = CSDataBaseScript.instance.GetSwimringData((CSGlobalDefineScript.SWIMRING_TYPE)missionInfo.m_rewardEnum);
            iconName = swimringData.m_SwimringIconName;
            descript = swimringData.m_SwimringNameCHT;
        } else if (missionInfo.m_rewardClass == MISSION_REWARD.ITEM) {
            int id = missionInfo.m_rewardEnum * 3;
            CSDataBaseScript.CSItemStoreData itemData = CSDataBaseScript.instance.GetItemStoreData((CSGlobalDefineScript.ITEMSTORE_TYPE)id);
            iconName = itemData.m_ItemIconName;
            descript = itemData.m_ItemNameCHT;
        }
		CSPanelControllerScript.ShowRewardNotification(iconName, missionInfo.m_rewardCount, descript);
		// This needs a live task-content manager, since m_Instance is null outside its
		// Awake-to-OnDestroy lifetime.
		CSTaskContentManagerScript.m_Instance.Refresh();
        CSAccessoryButtonPanelControlScript.RefreshMissionNotification();
    }
	
	/// <summary>
	/// Moves from GET_MISSIONREWARD to TASK_COLSE only, so claims in any other step leave the
	/// tutorial alone.
	/// </summary>
	void UpdateTutorialStep() {
		if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.GET_MISSIONREWARD) {
			CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.TASK_COLSE;
			CSTutorialStepScript.ChangeStep();
		}
	}
}
