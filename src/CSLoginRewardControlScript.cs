/*
 * Shows the daily login reward board and claims the current day's reward. The saved reward group
 * selects one row of seven rewards from m_Array, and the saved reward index marks how many slots
 * already show as claimed. FadeIn scales and fades in the board, and its completion fades in the
 * item strip, scrolls it to the current slot and calls that slot's GetReward. FadeOut reverses the
 * animation, and its finish destroys the board and saves.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSLoginRewardControlScript : MonoBehaviour 
{
    [Serializable]
    public class RewardData
    {
        public CSGlobalDefineScript.REWARD_TYPE  m_Type;

        public CSGlobalDefineScript.BIKINI_TYPE m_BikiniType;
        public CSGlobalDefineScript.SWIMRING_TYPE m_SwimringType;
        public CSGlobalDefineScript.ITEM_TYPE m_ItemType;

		/// <summary>
		/// m_Index is not read anywhere here; only the type, the matching enum and m_Count reach
		/// the item slots.
		/// </summary>
		public int              m_Index         = 0;
		public int              m_Count         = 0;
	}

    [Serializable]
    public class RewardDataArray
    {
        /// <summary>
        /// One day's rewards are stored per slot, and Start reads as many entries as there are item
        /// slots.
        /// </summary>
        public RewardData[] m_DataArray = new RewardData[7];
    }

	public CSLoginRewardItemScript[] 	m_RewardItemScript;

	public UIPanel						m_MyPanel;
	public UIPanel						m_SceondPanel;
	public UIPanel						m_ItemPanel;

    /// <summary>
    /// Holds one reward row per group, indexed by CSSaveDataScript.m_RewardGroupIndex.
    /// </summary>
    public RewardDataArray[]            m_Array              = new RewardDataArray[4];

	void Start () 
	{
		foreach(CSLoginRewardItemScript s in m_RewardItemScript)
        {
            s.ShowMarked(false);
        }

        // Slots 0 to m_RewardIndex - 1 show their claimed mark. For example, an index of 3 marks
        // the first three slots.
        if(CSSaveDataScript.m_RewardIndex > 0)
        {
            for( int i = 0 ; i < CSSaveDataScript.m_RewardIndex ; i++ )
            {
                m_RewardItemScript[i].ShowMarked(true);
            }
        }

		int counter = 0;
		// The slot and data array are walked in step, so slot i shows m_DataArray[i] from the
		// current group.
		foreach(CSLoginRewardItemScript s in m_RewardItemScript)
        {
            RewardData data = m_Array[CSSaveDataScript.m_RewardGroupIndex].m_DataArray[counter];

            // set item id
            int itemID = 0;

            // The item ID comes from whichever enum field matches the type; coin types leave it at
            // 0 and rely only on the count.
            if( data.m_Type == CSGlobalDefineScript.REWARD_TYPE.BIKINI )
            {
                itemID = (int)data.m_BikiniType;
            }
            else if( data.m_Type == CSGlobalDefineScript.REWARD_TYPE.SWIMRING )
            {
                itemID = (int)data.m_SwimringType;
            }
            else if( data.m_Type == CSGlobalDefineScript.REWARD_TYPE.ITEM )
            {
                itemID = (int)data.m_ItemType;
            }

			s.SetItem(data.m_Type, itemID, data.m_Count);
			counter++;
		}
	}
	
	void FadeIn()
	{
		if( (bool)CSMainMenuControlScript.instance )
		{
			CSMainMenuControlScript.instance.HideAngel3DModel();
		}


		transform.localScale = Vector3.one * 0.5f;
		CSCommonFunctionScript.LocalScaleTo(transform, Vector3.one, 0.5f, EaseType.EaseOutSine, null, 0f, false);   
		m_MyPanel.alpha = 0f;
		CSCommonFunctionScript.BlendingToOne(m_MyPanel,"alpha", 0.5f, EaseType.EaseOutQuart, FadeInFinish, 0f);

		m_SceondPanel.alpha = 0f;
		CSCommonFunctionScript.BlendingToOne(m_SceondPanel,"alpha", 0.5f, EaseType.EaseOutQuart, null, 0f);


		// The item strip stays invisible here and is faded in only after the main panel finishes,
		// in FadeInFinish.
		m_ItemPanel.alpha = 0f;
	}
	
	void FadeInFinish()
	{
		CSCommonFunctionScript.BlendingToOne(m_ItemPanel,"alpha", 0.5f, EaseType.EaseOutQuart, Reward, 0f); 
		// Moves the strip left by 330 per claimed day and shifts the clip window right by the same
		// amount, so the current slot sits in view. For example, an index of 2 gives position -660
		// and clip x 660.
		m_ItemPanel.transform.localPosition = new Vector3(CSSaveDataScript.m_RewardIndex * -330f, 0f, -1f);
		m_ItemPanel.clipRange = new Vector4(CSSaveDataScript.m_RewardIndex * 330f, m_ItemPanel.clipRange.y, m_ItemPanel.clipRange.z, m_ItemPanel.clipRange.w);
	}
	
	void Reward()
	{
		// The slot at m_RewardIndex, which is the first one not yet marked, plays the claim
		// animation.
		m_RewardItemScript[CSSaveDataScript.m_RewardIndex].GetReward();
	}

    void FadeOut()
    {
        // scale out all panels 
		CSCommonFunctionScript.LocalScaleTo(transform, Vector3.one * 0.5f, 0.5f, EaseType.EaseOutSine, FadeOutFinish, 0f, true);
		CSCommonFunctionScript.BlendingToZero(m_MyPanel,"alpha", 0.5f, EaseType.EaseOutQuart,null, 0f);
		CSCommonFunctionScript.BlendingToZero(m_SceondPanel,"alpha", 0.5f, EaseType.EaseOutQuart,null, 0f);
		CSCommonFunctionScript.BlendingToZero(m_ItemPanel,"alpha", 0.5f, EaseType.EaseOutQuart,null, 0f);


		if( (bool)CSMainMenuControlScript.instance )
		{
			CSMainMenuControlScript.instance.ShowAngel3DModel();			
		}		
	}

	void FadeOutFinish()
	{
		GameObject.Destroy(gameObject);
		// Time scale is set back to 1 as the board is destroyed.
		Time.timeScale = 1f;
		CSSaveDataScript.SaveTutorial();
	}
}
