using UnityEngine;

public class CSItemOverNotificationButtonScript : MonoBehaviour {

	public CSItemOverNotificationPanelScript m_notificationPanelScript;

	void OnClick() {
		// A click is ignored while a fade is running.
		if(CSFadeUIScript.FadeType == 0&&
		   m_notificationPanelScript != null)
		{
			m_notificationPanelScript.Hide();
		}
	}
}
