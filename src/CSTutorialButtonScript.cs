/*
 * Closes the current sub panel through the panel controller when clicked.
 */
using UnityEngine;

public class CSTutorialButtonScript : MonoBehaviour {
	public	GameObject		m_Root;
	
	void OnClick() {
		CSPanelControllerScript.HideSubPanel();
	}
}
