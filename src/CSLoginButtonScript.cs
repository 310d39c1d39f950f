/*
 * Sets up one login-screen button whose enum value picks both its localized label and the action
 * it triggers. Start writes the label once, and each click plays the click sound and then calls
 * the matching method on the login controller singleton.
 */
using UnityEngine;

public class CSLoginButtonScript : MonoBehaviour 
{
	public enum FUNCTION
	{
		NONE,
		FACEBOOK_LOGIN,
        NORMAL_LOGIN,
        NORMAL_LOGIN_OKAY,
        NORMAL_LOGIN_CANCEL,
		RECONNECT

	}

	public FUNCTION m_function;

	void Start()	
	{
		UILabel label = this.GetComponentInChildren<UILabel>();
		if(label != null)
		{
			// NONE and any value not listed in the switch keep index 0, so such a button still
			// shows the string at index 0.
			int strIndex = 0;
			switch(m_function)
			{
			case FUNCTION.FACEBOOK_LOGIN: strIndex = 95;  break;
            case FUNCTION.NORMAL_LOGIN:
                strIndex = 94; 
                break;
            case FUNCTION.NORMAL_LOGIN_OKAY:
                strIndex = 97;
                break;
            case FUNCTION.NORMAL_LOGIN_CANCEL:
                strIndex = 383;
			    break;
			case FUNCTION.RECONNECT: strIndex = 96; break;
			}

			label.text = CSLocalizedStringScript.GetString(strIndex);
		}
	}

	void OnClick()
	{
		CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);

		// These calls go through the static instance, so they require a CSLoginControlScript to be
		// alive; NONE plays the sound and does nothing else.
		switch(m_function)
		{
		case FUNCTION.FACEBOOK_LOGIN: CSLoginControlScript.instance.LoginFacebook(); break;
		case FUNCTION.NORMAL_LOGIN: CSLoginControlScript.instance.QueryNormalLogin(); break;
        case FUNCTION.NORMAL_LOGIN_OKAY: CSLoginControlScript.instance.LoginGame(); break;
        case FUNCTION.NORMAL_LOGIN_CANCEL: CSLoginControlScript.instance.QueryLogin(); break;
		case FUNCTION.RECONNECT: CSLoginControlScript.instance.ConnectToServer(); break;
		}
	}
}
