/*
 * A click hides the linked notification, but only when one is set and no fade is running.
 */
using UnityEngine;

public class CSItemOverNotificationButtonScript : MonoBehaviour {

	public CSItemOverNotificationPanelScript m_notificationPanelScript;

	void OnClick() {
		if(CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE&&
		   m_notificationPanelScript != null)
		{
			m_notificationPanelScript.Hide();
		}
	}
}
