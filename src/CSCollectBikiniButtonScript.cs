/*
 * Drives one button on the bikini collection page: the silver (GREAT) reward claim, the gold
 * (EXCELLENT) reward claim, or close. SetReward stores the bikini and calls CanGetReward, which
 * picks one of three layouts: taken, claimable or locked. Clicking a reward button sends an album
 * update packet, and the reward is not granted until the reply arrives. The reply comes through
 * onUpdateAlbumCompleted, which this button subscribes to only while enabled. On success it
 * records the claim in save data, saves, grants the reward through Reward and redraws. The close
 * button sends FadeOut to the page.
 */
using UnityEngine;

/// <summary>
/// 收集比基尼 按鈕
/// </summary>
public class CSCollectBikiniButtonScript : MonoBehaviour {

    /// <summary>
    /// 按鈕類型
    /// </summary>
    public enum BUTTON_TYPE {
        /// <summary>
        /// 銀色獎勵
        /// </summary>
        GREATREWARD,
        /// <summary>
        /// 金色獎勵
        /// </summary>
        EXCELLENTREWARD,
        /// <summary>
        /// 關閉
        /// </summary>
        COLSE
    }
    /// <summary>
    /// 按鈕類別
    /// </summary>
    public BUTTON_TYPE m_Type;

    /// <summary>
    /// 收集比基尼 額外頁面
    /// </summary>
    public CSCollectBikiniControlScript m_CollectBikiniControlScript;

    /// <summary>
    /// 按鈕
    /// </summary>
    public UIButton m_Button;

    /// <summary>
    /// 獎勵資訊
    /// </summary>
    public GameObject m_RewardInfo;

    /// <summary>
    /// 可取得獎勵
    /// </summary>
    public GameObject m_RewardCanGet;

    /// <summary>
    /// 已取得獎勵
    /// </summary>
    public GameObject m_RewardGeted;

    /// <summary>
    /// 獎勵ICON
    /// </summary>
    public UISprite m_RewardIcon;

    /// <summary>
    /// 獎勵數量
    /// </summary>
    public UILabel m_RewardCount;

    /// <summary>
    /// 按鈕SPRITE
    /// </summary>
    public UISprite m_ButtonSprite;

    /// <summary>
    /// 比基尼類型
    /// </summary>
    protected CSGlobalDefineScript.BIKINI_TYPE m_Bikini;

    void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so only enabled buttons handle replies, and a
        // destroyed button leaves no handler behind.
        CSReceivePacketScript.onUpdateAlbumCompleted += OnUpdateAlbumCompleted;
    }

    void OnDisable()
    {
        CSReceivePacketScript.onUpdateAlbumCompleted -= OnUpdateAlbumCompleted;
    }

    /// <summary>
    /// Every enabled reward button receives each reply, so the checks below filter by result, by
    /// bikini and by reward type.
    /// </summary>
    void OnUpdateAlbumCompleted(int result, int suitId, int changeType)
    {
        // Any nonzero result leaves save data and the layout untouched.
        if (result != 0)
        {
            return;
        }
        // Suit ids are the bikini index offset by 1000001. For example, a reply for bikini 3
        // carries suitId 1000004.
        if (suitId - 1000001 != (int)m_Bikini)
        {
            return;
        }
        // Change type 2 pairs with the gold reward and 1 with the silver reward, matching what
        // OnClick sends.
        if (changeType == 2 && m_Type == BUTTON_TYPE.EXCELLENTREWARD)
        {
            // The claim is marked and saved before the reward is granted. The following
            // CanGetReward call with true then switches to the taken layout and disables the
            // button.
            CSSaveDataScript.m_CollectBikiniRewardArray[(int)m_Bikini].m_GoldRewardGet = true;
            CSSaveDataScript.SaveCollect();
            Reward(CSDataBaseScript.instance.GetBikiniData(m_Bikini).m_CollectGoldRewardData);
            CanGetReward(CSSaveDataScript.m_CollectBikiniRewardArray[(int)m_Bikini].m_GoldRewardGet, CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT);
        }
        else if (changeType == 1 && m_Type == BUTTON_TYPE.GREATREWARD)
        {
            CSSaveDataScript.m_CollectBikiniRewardArray[(int)m_Bikini].m_SilverRewardGet = true;
            CSSaveDataScript.SaveCollect();
            Reward(CSDataBaseScript.instance.GetBikiniData(m_Bikini).m_CollectSilverRewardData);
            CanGetReward(CSSaveDataScript.m_CollectBikiniRewardArray[(int)m_Bikini].m_SilverRewardGet, CSGlobalDefineScript.PHOTORANK_TYPE.GREAT);
        }
    }

    /// <summary>
    /// 當按鈕按下去的時候
    /// </summary>
    void OnClick()
    {
        if (m_Type == BUTTON_TYPE.COLSE)
        {
            // FadeOut is private on the page script, so it is reached by SendMessage.
            // DontRequireReceiver avoids an error if no receiver exists.
            m_CollectBikiniControlScript.gameObject.SendMessage("FadeOut", SendMessageOptions.DontRequireReceiver);
        }
        else if (m_Type == BUTTON_TYPE.EXCELLENTREWARD)
        {
            // The reward is granted only when the matching reply arrives, not here.
            CSSendPacketScript.SendUpdateAlbum(1000001 + (int)m_Bikini, 2);
        }
        else if (m_Type == BUTTON_TYPE.GREATREWARD)
        {
            CSSendPacketScript.SendUpdateAlbum(1000001 + (int)m_Bikini, 1);
        }
    }

    /// <summary>
    /// 設定獎勵訊息
    /// </summary>
    /// <param name="data"></param>
    private void SetRewardInfo(CSDataBaseScript.CSRewardData data)
    {
        // Picks the icon by reward type. An unmatched type or item keeps whatever sprite name was
        // set before.
        if (data.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.COIN)
        {//金幣
            m_RewardIcon.spriteName = "UICOIN";
        }
        else if (data.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.CHILDHOOD_COIN)
        {//兒時金幣
            m_RewardIcon.spriteName = "UICHCoin";
        }
        else if (data.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.BIKINI)
        {//比基尼
            CSDataBaseScript.CSBikiniData d = CSDataBaseScript.instance.GetBikiniData(data.m_RewrdBikiniType);
            m_RewardIcon.spriteName = d.m_BikiniIconName;
        }
        else if (data.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.SWIMRING)
        {//泳圈
            CSDataBaseScript.CSSwimringData d = CSDataBaseScript.instance.GetSwimringData(data.m_RewardSwimringType);
            m_RewardIcon.spriteName = d.m_SwimringIconName;
        }
        else if (data.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.ITEM)
        {//物件
            if (data.m_RewrdItemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_WING)
            {
                m_RewardIcon.spriteName = "UIItemWing";
            }
            else if (data.m_RewrdItemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_BUBBLE)
            {
                m_RewardIcon.spriteName = "UIItemBubble";
            }
            else if (data.m_RewrdItemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_MAGNETE)
            {
                m_RewardIcon.spriteName = "UIItemMegnete";
            }
        }

        // The icon is sized to its atlas sprite's inner width and height through localScale.
        m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
        m_RewardCount.text = data.m_RewardCount.ToString();
    }

    /// <summary>
    /// 可否拿取獎勵
    /// </summary>
    /// <param name="isgeted"></param>
    private void CanGetReward(bool isgeted, CSGlobalDefineScript.PHOTORANK_TYPE type)
    {
        // Taken layout: only the "received" marker is shown, and the button is disabled.
        if (isgeted == true)
        {//如果此獎勵已經獲得了
            m_RewardGeted.SetActive(true);
            m_RewardInfo.SetActive(false);
            m_RewardCanGet.SetActive(false);
            m_Button.isEnabled = false;
            m_ButtonSprite.spriteName = "UIbuttonno";
        }
        else
        {
            if (type == CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT)
            {//如果是特優獎勵
                m_ButtonSprite.spriteName = "UIOPbutton01";
            }
            else if (type == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
            {//如果是優等獎勵
                m_ButtonSprite.spriteName = "UIbuttonok";
            }

            //尚未獲取此獎勵的話..
            bool can_get = true;
            // Checks the bikini's five photos. Any photo whose rank value is numerically greater
            // than the target fails the check, so smaller values are treated as at least as good.
            for (int i = 0; i < 5; i++)
            {//判斷是否所有的圖片都達成了此獎勵
                CSGlobalDefineScript.PHOTORANK_TYPE rank = CSPhotoAlbumDataScript.GetImageRank(m_Bikini, i);
                if ((int)rank > (int)type) { can_get = false; break; }
            }

            if (can_get)
            {
                m_Button.isEnabled = true;
                m_RewardGeted.SetActive(false);
                m_RewardInfo.SetActive(false);
                m_RewardCanGet.SetActive(true);

                // The reward details are filled in only in the claimable layout.
                CSDataBaseScript.CSBikiniData bikini = CSDataBaseScript.instance.GetBikiniData(m_Bikini);
                // GREAT maps to the silver reward data, and every other rank maps to the gold
                // reward data.
                if (type == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
                {
                    SetRewardInfo(bikini.m_CollectSilverRewardData);
                }
                else
                {
                    SetRewardInfo(bikini.m_CollectGoldRewardData);
                }
            }
            else
            {
                // Locked layout: the reward info is shown, but the button cannot be pressed.
                m_Button.isEnabled = false;
                m_RewardGeted.SetActive(false);
                m_RewardInfo.SetActive(true);
                m_RewardCanGet.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 獎勵
    /// </summary>
    private void Reward(CSDataBaseScript.CSRewardData reward)
    {
        // Adds the reward to the saved totals and shows a notification for it.
        if (reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.COIN)
        {//金幣
            CSSaveDataScript.m_TotalCoins += reward.m_RewardCount;
            CSSaveDataScript.SaveCoins();
            CSPanelControllerScript.ShowRewardNotification("UICOIN", reward.m_RewardCount, CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.COIN));//金幣
        }
        else if (reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.CHILDHOOD_COIN)
        {//兒時金幣
            CSSaveDataScript.m_TotalChildhoodCoins += reward.m_RewardCount;
            CSSaveDataScript.SaveCoins();
            CSPanelControllerScript.ShowRewardNotification("UICHCoin", reward.m_RewardCount, CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.CHILDHOODCOIN));//兒時金幣
        }
        else if (reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.BIKINI)
        {//比基尼
            // A stored count of -1 is never changed. The notification below still appears.
            if (CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_RewrdBikiniType].m_Count != -1)
            {
                CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_RewrdBikiniType].m_Count += reward.m_RewardCount;
                CSSaveDataScript.SaveBikini();
            }
            // The notification is skipped when the lookup returns null, but the count has already
            // been updated.
            CSDataBaseScript.CSBikiniData item = CSDataBaseScript.instance.GetBikiniData(reward.m_RewrdBikiniType);
            if (item != null)
            {
                CSPanelControllerScript.ShowRewardNotification(item.m_BikiniIconName, reward.m_RewardCount, item.m_BikiniNameCHT);
            }
           
        }
        else if (reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.SWIMRING)
        {//泳圈
            if (CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_RewardSwimringType].m_Count != -1)
            {
                CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_RewardSwimringType].m_Count += reward.m_RewardCount;
                CSSaveDataScript.SaveSwimring();
            }
            CSDataBaseScript.CSSwimringData item = CSDataBaseScript.instance.GetSwimringData(reward.m_RewardSwimringType);
            if (item != null)
            {
                CSPanelControllerScript.ShowRewardNotification(item.m_SwimringIconName, reward.m_RewardCount, item.m_SwimringNameCHT);
            }
        }
        else if (reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.ITEM)
        {//物件
            // A stored count of -1 is left unchanged here too. Item types other than the three
            // below get no notification.
            if (CSSaveDataScript.m_ItemSaveArray[(int)reward.m_RewrdItemType].m_Count != -1)
            {
                CSSaveDataScript.m_ItemSaveArray[(int)reward.m_RewrdItemType].m_Count += reward.m_RewardCount;
                CSSaveDataScript.SaveItem();
            }
            if (reward.m_RewrdItemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_WING)
            {
                CSPanelControllerScript.ShowRewardNotification("UIItemWing", reward.m_RewardCount, CSLocalizedStringScript.GetString(482));//小天使之翼
            }
            else if (reward.m_RewrdItemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_BUBBLE)
            {
                CSPanelControllerScript.ShowRewardNotification("UIItemBubble", reward.m_RewardCount, CSLocalizedStringScript.GetString(478));//泡泡
            }
            else if (reward.m_RewrdItemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_MAGNETE)
            {
                CSPanelControllerScript.ShowRewardNotification("UIItemMegnete", reward.m_RewardCount, CSLocalizedStringScript.GetString(480));//超磁鐵
            }
            
        }


    }

    /// <summary>
    /// 設定獎勵
    /// </summary>
    /// <param name="bikini"></param>
    public void SetReward(CSGlobalDefineScript.BIKINI_TYPE bikini)
    {
        // Must be stored before CanGetReward, which reads photo ranks through m_Bikini, and before
        // any reply, which is filtered on it. A close button only stores the value.
        this.m_Bikini = bikini;
        if (m_Type == BUTTON_TYPE.GREATREWARD)
        {
           this.CanGetReward(CSSaveDataScript.m_CollectBikiniRewardArray[(int)bikini].m_SilverRewardGet, CSGlobalDefineScript.PHOTORANK_TYPE.GREAT);
        }
        else if (m_Type == BUTTON_TYPE.EXCELLENTREWARD)
        {
            this.CanGetReward(CSSaveDataScript.m_CollectBikiniRewardArray[(int)bikini].m_GoldRewardGet, CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT);
        }
    }

}
