using UnityEngine;

/// <summary>
/// A button that opens the sub-panel m_PanelType. m_IsGoToGamePlay is set when the fade to
/// gameplay starts; from then on these buttons open nothing, until the menus are made again.
/// </summary>
public class CSCallSubPanelScript : MonoBehaviour {

	public static bool m_IsGoToGamePlay = false;

	public CSGlobalDefineScript.PANEL_TYPE m_PanelType;

	private void OnEnable()
	{
		m_IsGoToGamePlay = false;
	}

	private void OnClick()
	{
		if (m_IsGoToGamePlay)
			return;

		CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
		CSPanelControllerScript.ShowSubPanel(m_PanelType);
	}
}
