/*
 * Drives one slot of the login reward board. SetItem turns a reward type, index and count into an
 * icon, a display name and a count label. GetReward stamps the claimed mark with a bounce, and
 * RewardFinish then shows the reward notification and enables the close button.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSLoginRewardItemScript : MonoBehaviour 
{

	public UISprite 	m_ItemIcon;
	public UILabel		m_Count;
	public UISprite		m_Marked;
	public UIButton		m_CloseButton;
	
	string				m_spriteName;
	string 				m_itemName;
	/// <summary>
	/// Kept so that RewardFinish can report the same sprite, name and count that SetItem displayed.
	/// </summary>
	int					m_itemCount;

	void Start () 
	{
		// The close button stays disabled until RewardFinish runs, so the board cannot be closed
		// during the claim animation.
		m_CloseButton.isEnabled = false;
	}

	public void SetItem(CSGlobalDefineScript.REWARD_TYPE type , int index , int count )
	{
		if( type == CSGlobalDefineScript.REWARD_TYPE.COIN )
		{
			m_spriteName = "UICOIN";
			m_itemName = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.COIN);
		}
        else if (type == CSGlobalDefineScript.REWARD_TYPE.CHILDHOOD_COIN)
		{
			m_spriteName = "UICHCoin";
			m_itemName = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.CHILDHOODCOIN);
		}
		else if( type == CSGlobalDefineScript.REWARD_TYPE.BIKINI )
		{
			// Bikini and swim ring rewards take both icon and name from the database record for
			// the enum value cast from index.
			CSDataBaseScript.CSBikiniData data = CSDataBaseScript.instance.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)index);
			m_spriteName = data.m_BikiniIconName;
			m_itemName = data.m_BikiniNameCHT;
		}
		else if( type == CSGlobalDefineScript.REWARD_TYPE.SWIMRING )
		{
			CSDataBaseScript.CSSwimringData data = CSDataBaseScript.instance.GetSwimringData((CSGlobalDefineScript.SWIMRING_TYPE)index);
			m_spriteName = data.m_SwimringIconName;
			m_itemName = data.m_SwimringNameCHT;			
		}
		else if( type == CSGlobalDefineScript.REWARD_TYPE.ITEM )
		{
			// For any item type other than the three below, the sprite and name keep whatever
			// values they already held.
			CSGlobalDefineScript.ITEM_TYPE itemType = (CSGlobalDefineScript.ITEM_TYPE)index;
			if( itemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_ENERGY )
			{
				m_spriteName = "UIItemWing";
				m_itemName = CSLocalizedStringScript.GetString(482);
			}           
			else if( itemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_BUBBLE )
			{
				m_spriteName = "UIItemBubble";
				m_itemName = CSLocalizedStringScript.GetString(478);
			}
			else if( itemType == CSGlobalDefineScript.ITEM_TYPE.ITEM_MAGNETE )
			{
				m_spriteName = "UIItemMegnete";
				m_itemName = CSLocalizedStringScript.GetString(480);
			}

		}

		m_itemCount = count;
		m_ItemIcon.spriteName = m_spriteName;
		// The icon is drawn at twice its atlas inner size. For example, a 40 by 30 sprite gets a
		// scale of 80 by 60.
		m_ItemIcon.transform.localScale = new Vector3(m_ItemIcon.GetAtlasSprite().inner.width*2, m_ItemIcon.GetAtlasSprite().inner.height*2,0);
		m_Count.text = count.ToString();
	}

	public void GetReward()
	{
		// The mark becomes fully opaque, starts ten times its normal size and bounces back to that
		// size over 0.75 seconds before RewardFinish runs.
		m_Marked.color = Color.white;
		Vector3 scale = m_Marked.transform.localScale;
		m_Marked.transform.localScale = scale * 10f;
		CSCommonFunctionScript.LocalScaleTo(m_Marked.transform, scale, 0.75f , EaseType.EaseOutBounce, RewardFinish, 0f, false);
	}

	public void RewardFinish()
	{
		CSPanelControllerScript.ShowRewardNotification(m_spriteName, m_itemCount, m_itemName);
		m_CloseButton.isEnabled = true;
	}

	/// <summary>
	/// Only the alpha changes; hidden marks keep their white color at zero alpha, so GetReward can
	/// bring them back to full opacity.
	/// </summary>
	public void ShowMarked(bool show)
	{
		if(show == true)
		{
			m_Marked.color = Color.white;
		}
		else
		{
			m_Marked.color = new Color(1f,1f,1f,0f);
		}
	}
}
