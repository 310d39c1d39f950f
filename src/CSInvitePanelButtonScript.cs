/*
 * Handles button clicks for the invite panel. GET_REWARD submits the typed code and HIDE_MESSAGE
 * closes the message popup, each with its own sound. NONE does nothing.
 */
using UnityEngine;

public class CSInvitePanelButtonScript : MonoBehaviour {

	public enum FUNCTION {
		NONE,
		GET_REWARD,
		HIDE_MESSAGE
	};
	
	public FUNCTION m_function;
	public CSInviteControlScript m_rootPanel;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnClick() {
		switch(m_function) {
		case FUNCTION.GET_REWARD:
			CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
			m_rootPanel.GetReward();
			break;
			
		case FUNCTION.HIDE_MESSAGE:
			CSAudioManager.PlaySound(4);	//back
			m_rootPanel.HideMessage();
			break;
		}
	}
}
