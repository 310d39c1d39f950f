/*
 * Handles a button that either starts a Facebook login or dismisses the prompt. The connect path
 * subscribes to the login-completed event just before calling Login. It unsubscribes when the
 * event fires and slides the parent panel off to the left. OnDestroy also unsubscribes, so a
 * destroyed button is not called back.
 */
using UnityEngine;

public class CSFacebookButtonScript : MonoBehaviour 
{
	public enum BUTTON_TYPE
	{
		FACEBOOK_CONNECT = 0,
		NEXT_TIME,
	}
	
	public BUTTON_TYPE m_Button;
	
#region MonoBehaviour Functions
	void OnDestroy()
	{
		CSFacebookScript.onLoginCompleted -= FacebookLoginCompleted;
	}
#endregion

	void OnClick()
	{
		if (m_Button == BUTTON_TYPE.FACEBOOK_CONNECT)
		{
			Debug.Log("facebook connect.");
			
			CSFacebookScript.onLoginCompleted += FacebookLoginCompleted;
			CSFacebookScript.Login();
		}
		else if (m_Button == BUTTON_TYPE.NEXT_TIME)
		{
            // In the main menu, Next time opens the settings panel; elsewhere it just hides the
            // sub panel.
            if(CSModuleSystemInterface.Instance.CurrentModuleIndex() == (int)CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE)
            {
                CSPanelControllerScript.ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.SETTING_PANEL);
            }
			else
            {
                CSPanelControllerScript.HideSubPanel();
            }
            CSAudioManager.PlaySound(4);
		}
	}

	void FacebookLoginCompleted(string error)
	{
		CSFacebookScript.onLoginCompleted -= FacebookLoginCompleted;
		
		CSCommonFunctionScript.LocalMoveTo(transform.parent, new Vector3(-1500, 0, 0), 0.5f, Holoville.HOTween.EaseType.EaseInBack, 
			null, 0);
	}
}
