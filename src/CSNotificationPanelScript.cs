using UnityEngine;

/// <summary>
/// The notice of UI/NotificationPanel. CSPanelControllerScript sends "Show" with the text and,
/// for a notice that waits for the player, "SetCallback" with what its OK runs. The OK button
/// (CSRewardOKButtonScript) sends "Hide", which removes the notice and then runs the callback.
/// </summary>
public class CSNotificationPanelScript : MonoBehaviour {

	public UILabel m_Message;

	private System.Action m_callback;

	private void Show(string message) {
		m_Message.text = message;
	}

	private void SetCallback(System.Action callback) {
		m_callback = callback;
	}

	private void Hide() {
		GameObject.Destroy(gameObject);

		if(m_callback != null)
			m_callback();
	}
}
