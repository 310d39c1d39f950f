/*
 * Handles the buy button for one character. Start shows the configured price, and OnClick performs
 * the purchase. A purchase charges either coins or childhood coins, depending on the character's
 * buy type. It then marks the character and its starting bikini as owned and selected, and saves
 * both. After that it refreshes the bikini store and missions, logs analytics, and updates the
 * preview and the live character model. Ownership is stored as an m_Count of -1 in the save
 * arrays.
 */
using UnityEngine;

public class CSCharacterBuyScript : MonoBehaviour 
{
	public UILabel     					   m_BuyPrice;
	public CSGlobalDefineScript.ANGEL_TYPE m_AngelType;
	
	void Start () 
	{
	    // If the database has no entry for this character, the label keeps whatever text it was
	    // given in the scene.
	    CSDataBaseScript.CSAngelData angeldata = CSDataBaseScript.instance.GetAngelData(m_AngelType);
		
		if(angeldata != null) 
		{
		    m_BuyPrice.text    = angeldata.m_BuyPrice.ToString(); 
		}
	}
	
	void OnClick()
	{
		// The -1 written below marks ownership, so a click after a completed purchase returns here
		// before any coins are taken.
		if(CSSaveDataScript.m_AngelSaveArray[(int)m_AngelType].m_Count == -1)//hack unlocked already
			return;
		
        CSDataBaseScript.CSAngelData angeldata = CSDataBaseScript.instance.GetAngelData(m_AngelType);
		
		if(angeldata == null)
		    return;
        
		if((angeldata.m_BuyType == CSGlobalDefineScript.ITEMBUY_TYPE.BUYBYCOIN_TYPE)
		 ||(angeldata.m_BuyType == CSGlobalDefineScript.ITEMBUY_TYPE.RENTBUYBYCOIN_TYPE))
	    {
		    // The second argument selects the currency checked: false for normal coins here, true
		    // for childhood coins in the else branch. On false nothing is charged or changed.
		    if(CSPanelControllerScript.CheckCoinEnoughToBuySomething(angeldata.m_BuyPrice,false) == false)
				return;
			
			
			CSSaveDataScript.m_TotalCoins -= angeldata.m_BuyPrice; 
			CSMissionScript.Instance.CountSpendCoinsRecord(angeldata.m_BuyPrice);	
	    }
	    else
	    {
	        if(CSPanelControllerScript.CheckCoinEnoughToBuySomething(angeldata.m_BuyPrice,true) == false)
				return;
			
			
			CSSaveDataScript.m_TotalChildhoodCoins -= angeldata.m_BuyPrice;
			CSMissionScript.Instance.CountSpendChildhoodCoinsRecord(angeldata.m_BuyPrice);
	    }        

	    // Ownership and selection are updated in memory before SaveBuyAngel persists them.
	    CSSaveDataScript.m_AngelSaveArray[(int)m_AngelType].m_Count = -1;
	    CSSelectScript.m_SelectAngel.m_AngelType = m_AngelType;
		
		// Each character comes with its own bikini. ANGEL_01 and any type not listed keep
		// BIKINI_01; for example ANGEL_04 gets BIKINI_29.
		CSGlobalDefineScript.BIKINI_TYPE originalbikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_01;
		
		switch(m_AngelType)
		{
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02:
				originalbikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_02;
			break;
			
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_03:
				originalbikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_03;
			break;
			
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_04:
				originalbikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_29;
			break;
			
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_05:
				originalbikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_30;
			break;
		}
	    
    	// The starting bikini is marked owned and selected the same way as the character.
    	CSSaveDataScript.m_BikiniSaveArray[(int)originalbikini].m_Count = -1;
    	CSSelectScript.m_SelectBikini.m_BikiniType	= originalbikini;
	    
    	CSSaveDataScript.SaveBuyAngel(m_AngelType,originalbikini);
        
		// The store refresh and mission update run only after the ownership and selection fields
		// above are set.
		CSBikiniStoreScript.m_Instance.Initial();

    	CSMissionScript.Instance.UpdateMission(false);
	    
	    CSFlurryEventHandler.Instance.Chara_Buy((int)m_AngelType);
		
		// DontRequireReceiver keeps this from logging an error if the parent has no EnableSelect
		// handler.
		transform.parent.gameObject.SendMessage("EnableSelect",SendMessageOptions.DontRequireReceiver);	
		 
	    // The menu and the character model are found by tag, and each is skipped when absent, so
	    // buying also works when neither is in the scene.
	    GameObject characterSelectMenu = GameObject.FindGameObjectWithTag("CharacterSelectMenu");
	
	    if(characterSelectMenu != null)
	    {
	        CSCharacterSelectMenuControlScript charactermenu = characterSelectMenu.GetComponent<CSCharacterSelectMenuControlScript>();
			charactermenu.ChangeBikiniPreView(CSSelectScript.m_SelectBikini.m_BikiniType);
	    }
	    
    	GameObject angelobj = GameObject.FindGameObjectWithTag("Angel");
		
		if(angelobj != null) 
		{
			CSAngelScript curangel = angelobj.GetComponent<CSAngelScript>();
			
			if(curangel != null)
			{
			    curangel.SwitchAngel(m_AngelType,true);
			}
		}
		
		
		// Each character has its own voice sound; the click sound always plays after it.
		switch(CSSelectScript.m_SelectAngel.m_AngelType)
		{
			// This switches on the selection set above, which is always this button's m_AngelType.
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01:
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.RINA_SHOW);
			break;
			
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02:
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.ANOTIN_SHOW);
			break;
			
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_03:
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.KOLIN_SHOW);
			break;
            
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_04:
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.RINA_SHOW);
			break;
			
			case CSGlobalDefineScript.ANGEL_TYPE.ANGEL_05:
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.ANOTIN_SHOW);
			break;
		}
			
    	CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
	}	
}
