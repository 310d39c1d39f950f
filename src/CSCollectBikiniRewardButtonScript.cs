/*
 * Pays out the silver or gold collection reward for one bikini and then saves the collection
 * state. The reward data is looked up by m_BikiniType, and the button type chooses which reward to
 * pay. Each reward kind adds its count to one save field and saves that category. Bikini, swimring
 * and item rewards skip entries whose count is -1.
 */
using UnityEngine;

public class CSCollectBikiniRewardButtonScript : MonoBehaviour 
{
	public enum BUTTON_TYPE
	{
		SILVERREWARD	= 0,
		GOLDREWARD		= 1,
	}
	
	public BUTTON_TYPE m_ButtonType;
	public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType; 	
	
	/// <summary>
	/// Coins and childhood coins are always added. An owned-item entry stored as -1 is left
	/// unchanged, so adding to it cannot turn it into a finite count.
	/// </summary>
	void Reward(CSDataBaseScript.CSRewardData reward)
	{		
		if(reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.COIN)
		{
			CSSaveDataScript.m_TotalCoins += reward.m_RewardCount;
			CSSaveDataScript.SaveCoins();
		}
		else if(reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.CHILDHOOD_COIN)
		{
			CSSaveDataScript.m_TotalChildhoodCoins += reward.m_RewardCount;	
			CSSaveDataScript.SaveCoins();
		}
		else if(reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.BIKINI)
		{
			if(CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_RewrdBikiniType].m_Count != -1)
			{
				CSSaveDataScript.m_BikiniSaveArray[(int)reward.m_RewrdBikiniType].m_Count += reward.m_RewardCount;
				CSSaveDataScript.SaveBikini();
			}
		}	
		else if(reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.SWIMRING)
		{
			if(CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_RewardSwimringType].m_Count != -1)
			{
				CSSaveDataScript.m_SwimringSaveArray[(int)reward.m_RewardSwimringType].m_Count += reward.m_RewardCount;
				CSSaveDataScript.SaveSwimring();
			}
		}
		else if(reward.m_RewardType == CSGlobalDefineScript.REWARD_TYPE.ITEM)
		{
			if(CSSaveDataScript.m_ItemSaveArray[(int)reward.m_RewrdItemType].m_Count != -1)
			{
				CSSaveDataScript.m_ItemSaveArray[(int)reward.m_RewrdItemType].m_Count += reward.m_RewardCount;
				CSSaveDataScript.SaveItem();
			}
		}
	}
	
	/// <summary>
	/// Logs the bikini type joined with the reward data's string form. SaveCollect runs even when
	/// the button type matches neither branch.
	/// </summary>
	void OnClick()
	{
		CSDataBaseScript.CSBikiniData bikini = CSDataBaseScript.instance.GetBikiniData(m_BikiniType);
		if(m_ButtonType == BUTTON_TYPE.GOLDREWARD)
		{
			Reward(bikini.m_CollectGoldRewardData);
			
			// Flurry Event Logging
			CSFlurryEventHandler.Instance.CollectBook_Redeem(bikini.m_BikiniType + @"_" + bikini.m_CollectGoldRewardData);
		}
		else if(m_ButtonType == BUTTON_TYPE.SILVERREWARD)
		{
			Reward(bikini.m_CollectSilverRewardData);
			
			// Flurry Event Logging
			CSFlurryEventHandler.Instance.CollectBook_Redeem(bikini.m_BikiniType + @"_" + bikini.m_CollectSilverRewardData);
		}	
		
		CSSaveDataScript.SaveCollect();
	}
}
