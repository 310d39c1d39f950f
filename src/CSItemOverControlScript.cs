/*
 * Runs the screen for when a selected bikini or swim ring has run out. The static IsItemOver reads
 * the saved counts for both selected items and sorts them into one of four states. The play and
 * notification scripts call it too. Initial sends each item display its index and then hides or
 * moves one display depending on the state. Start also shows a notice naming the missing item.
 * Update re-enables the play button once both counts are non-zero. FadeIn and FadeOut scale the
 * screen, and closing destroys it.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSItemOverControlScript : MonoBehaviour {
	
	public enum ITEMOVER_TYPE {
		ITEMBOTHHAVE,
		ITEMBIKINIOVER,
		ITEMSWIMRINGOVER,
		ITEMBOTHOVER
		
	};
	
	public UIButton m_PlayButton;
	public Transform m_BikiniItem;
	public Transform m_SwimringItem;
	public CSItemOverNotificationPanelScript m_NotificationPanelScript;
	
	// Use this for initialization
	void Start () 
	{
		Initial ();
		ShowNotification();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The check only runs while the button is disabled; nothing here ever disables it.
		if(m_PlayButton.isEnabled == false)
		{
			if(IsItemOver() == ITEMOVER_TYPE.ITEMBOTHHAVE)
			{
				m_PlayButton.isEnabled = true;
			}
		}
	}
	
	
	//判斷物品是否足夠
	public static ITEMOVER_TYPE IsItemOver() {
		bool hasBikini = false;
		bool hasSwimring = false;
		
		// A count that is not zero means the item is available.
		if(CSSaveDataScript.m_BikiniSaveArray[(int)(CSSelectScript.m_SelectBikini.m_BikiniType)].m_Count!=0)
		{
			hasBikini = true;
		}
		
		if(CSSaveDataScript.m_SwimringSaveArray[(int)(CSSelectScript.m_SelectSwimring.m_SwimringType)].m_Count!=0)
		{
			hasSwimring = true;
		}
		
		// The state is named after what is missing: a bikini with no swim ring gives
		// ITEMSWIMRINGOVER, a swim ring with no bikini gives ITEMBIKINIOVER.
		if(hasBikini==true && hasSwimring==true)
		{
			return ITEMOVER_TYPE.ITEMBOTHHAVE;
		}else if(hasBikini==false && hasSwimring==false)
		{
			return ITEMOVER_TYPE.ITEMBOTHOVER;
		}else if(hasBikini==true && hasSwimring==false)
		{
			return ITEMOVER_TYPE.ITEMSWIMRINGOVER;
		}else
		{
			return ITEMOVER_TYPE.ITEMBIKINIOVER;
		}
	}
	
	
	//初始设定
	void Initial() {
		//寻找要租赁的泳装
		int itemIndex = 0;
		// itemIndex counts only non-null entries, so the index passed is the item's position among
		// the filled slots, not the array index.
		foreach(CSDataBaseScript.CSBikiniData bikiniDB in CSDataBaseScript.instance.m_BikiniDataArray)
		{
			if(bikiniDB != null)
			{
				if(bikiniDB.m_BikiniType == CSSelectScript.m_SelectBikini.m_BikiniType)
				{
					// DontRequireReceiver avoids an error if the target has no InitialItem; if no
					// entry matches, nothing is sent.
					m_BikiniItem.gameObject.SendMessage("InitialItem", itemIndex, SendMessageOptions.DontRequireReceiver);
					break;
				}
				itemIndex++;
			}
		}
		
		//寻找要租赁的泳圈
		itemIndex = 0;
		foreach(CSDataBaseScript.CSSwimringData swimringDB in CSDataBaseScript.instance.m_SwimringDataArray)
		{
			if(swimringDB != null)
			{
				if(swimringDB.m_SwimringType == CSSelectScript.m_SelectSwimring.m_SwimringType)
				{
					m_SwimringItem.gameObject.SendMessage("InitialItem", itemIndex, SendMessageOptions.DontRequireReceiver);
					break;
				}
				itemIndex++;
			}
		}
		
		//判斷是否要移動位置
		ITEMOVER_TYPE itemoverType = IsItemOver();
		// The missing item always stays visible in the bikini slot: a missing bikini hides the
		// swim ring display, and a missing swim ring moves it into the bikini's place. When both
		// or neither are missing, both stay shown.
		if(itemoverType == ITEMOVER_TYPE.ITEMBIKINIOVER)
		{
			m_SwimringItem.gameObject.SetActive(false);
		}else if(itemoverType == ITEMOVER_TYPE.ITEMSWIMRINGOVER)
		{
			m_SwimringItem.localPosition = m_BikiniItem.localPosition;
			m_BikiniItem.gameObject.SetActive(false);
		}			
	}
	
	//顯示功能選單
	void FadeIn() {
		// Initial runs again on each FadeIn so the displays follow the current selection.
		Initial();
		CSCommonFunctionScript.LocalScaleTo(this.transform, Vector3.one, 0.75f, EaseType.EaseOutQuad, null, 0.0f);
	}
	
	//關閉功能選單
	void FadeOut() {
		CSCommonFunctionScript.LocalScaleTo(this.transform,
		                                    Vector3.zero,
		                                    0.5f,
		                                    EaseType.EaseInBack,
		                                    new TweenDelegate.TweenCallback(FadeOutFinish),
		                                    0.0f);
	}
	//功能選單關閉  
	void FadeOutFinish() {
		Destroy(this.gameObject);//銷毀自體
	}

	void ShowNotification() {
		if(m_NotificationPanelScript == null)
		{
			return;
		}

		ITEMOVER_TYPE itemoverType = IsItemOver();
		// Only the missing item's data is loaded, so the null checks below pick the message form.
		if(itemoverType != ITEMOVER_TYPE.ITEMBOTHHAVE)
		{
			CSDataBaseScript.CSBikiniData bikiniDB = null;
			CSDataBaseScript.CSSwimringData swimringDB = null;
			switch(itemoverType)
			{
			case ITEMOVER_TYPE.ITEMBIKINIOVER:
				bikiniDB = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
				break;
				
			case ITEMOVER_TYPE.ITEMSWIMRINGOVER:
				swimringDB = CSDataBaseScript.instance.GetSwimringData(CSSelectScript.m_SelectSwimring.m_SwimringType);
				break;
				
			case ITEMOVER_TYPE.ITEMBOTHOVER:
				bikiniDB = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
				swimringDB = CSDataBaseScript.instance.GetSwimringData(CSSelectScript.m_SelectSwimring.m_SwimringType);
				break;
			}

			string message = null;
			if(bikiniDB != null && swimringDB != null)
			{
				// String 372 takes two arguments for the bikini and ring names; 371 takes one. A
				// null format leaves no message, and then no panel is shown.
				string format = CSLocalizedStringScript.GetString(372);
				if(format != null)
				{
					message = string.Format(format, bikiniDB.m_BikiniNameCHT, swimringDB.m_SwimringNameCHT);
				}
			}
			else if(bikiniDB != null)
			{
				string format = CSLocalizedStringScript.GetString(371);
				if(format != null)
				{
					message = string.Format(format, bikiniDB.m_BikiniNameCHT);
				}
			}
			else if(swimringDB != null)
			{
				string format = CSLocalizedStringScript.GetString(371);
				if(format != null)
				{
					message = string.Format(format, swimringDB.m_SwimringNameCHT);
				}
			}
			if(message != null)
			{
				m_NotificationPanelScript.Show(message, null);
			}
		}
	}
}
