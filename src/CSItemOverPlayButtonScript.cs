/*
 * Play button for the item-over screen. When no fade is running and both items are available, the
 * click starts play. Otherwise it shows a notice naming the missing item and passes DoPlay as the
 * notice's callback. DoPlay resets the time scale and fades in. FadeInFinish then switches to the
 * gameplay module, removes itself from the fade and fades out.
 */
using UnityEngine;

public class CSItemOverPlayButtonScript : MonoBehaviour {
	
	public GameObject m_UIRoot;
	public CSItemOverNotificationPanelScript m_NotificationPanelScript;
	
	//被點擊時判斷並顯示功能選單
	void OnClick() {
		if(CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
		{
			if(CSItemOverControlScript.IsItemOver() == CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
			{
				DoPlay();
			}else
			{
				ShowNotification();
			}
		}
	}
	
	void DoPlay()
	{
		Time.timeScale = 1;
		CSFadeUIScript.Instance.SetActive(true);
		CSFadeUIScript.CallFadeIn(FadeInFinish, 1.0f);
		CSAudioManager.PlaySound(2);
	}

	void FadeInFinish()
	{
		CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE);
        // The callback is removed after the module change so a later fade-in does not run it
        // again.
        CSFadeUIScript.DestoryFadeInAction(FadeInFinish);
		CSFadeUIScript.CallFadeOut(null, 0.5f);
	}
	
	void ShowNotification() {
		if(m_NotificationPanelScript == null)
		{
			return;
		}
		
		CSItemOverControlScript.ITEMOVER_TYPE itemoverType = CSItemOverControlScript.IsItemOver();
		if(itemoverType != CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
		{
			CSDataBaseScript.CSBikiniData bikiniDB = null;
			CSDataBaseScript.CSSwimringData swimringDB = null;
			switch(itemoverType)
			{
			case CSItemOverControlScript.ITEMOVER_TYPE.ITEMBIKINIOVER:
				bikiniDB = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
				break;
				
			case CSItemOverControlScript.ITEMOVER_TYPE.ITEMSWIMRINGOVER:
				swimringDB = CSDataBaseScript.instance.GetSwimringData(CSSelectScript.m_SelectSwimring.m_SwimringType);
				break;
				
			case CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHOVER:
				bikiniDB = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
				swimringDB = CSDataBaseScript.instance.GetSwimringData(CSSelectScript.m_SelectSwimring.m_SwimringType);
				break;
			}
			
			string message = null;
			if(bikiniDB != null && swimringDB != null)
			{
				// String 374 takes the bikini and ring names; 373 takes one name. A null format
				// shows nothing.
				string format = CSLocalizedStringScript.GetString(374);
				if(format != null)
				{
					message = string.Format(format, bikiniDB.m_BikiniNameCHT, swimringDB.m_SwimringNameCHT);
				}
			}
			else if(bikiniDB != null)
			{
				string format = CSLocalizedStringScript.GetString(373);
				if(format != null)
				{
					message = string.Format(format, bikiniDB.m_BikiniNameCHT);
				}
			}
			else if(swimringDB != null)
			{
				string format = CSLocalizedStringScript.GetString(373);
				if(format != null)
				{
					message = string.Format(format, swimringDB.m_SwimringNameCHT);
				}
			}
			if(message != null)
			{
				// The panel's Finish runs DoPlay whether the notice closes by timeout or by Hide,
				// so play starts once the notice is gone.
				m_NotificationPanelScript.Show(message, DoPlay);
			}
		}
	}
}
