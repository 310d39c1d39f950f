using UnityEngine;

/// <summary>
/// Tutorial prompt panel (TUTORIALSTEP_PANEL): shows only the child named after the current
/// CSSaveDataScript.m_TutorialStep, and goes away when the tutorial reaches END.
/// </summary>
public class CSTutorialStepScript : MonoBehaviour {

	/// <summary>
	/// Called after m_TutorialStep changes. show false only clears the prompt, for steps whose
	/// prompt comes up after the next module has loaded.
	/// </summary>
	public static void ChangeStep(bool show = true) {
		if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.END) {
			CSPanelControllerScript.HideTutorialStep();
			return;
		}

		GameObject panel = CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL);
		if (panel == null) {
			if (!show) {
				return;
			}
			panel = CSPanelControllerScript.ShowTutorialStep();
		}

		string step = CSSaveDataScript.m_TutorialStep.ToString();
		foreach (Transform child in panel.transform) {
			child.gameObject.SetActive(show && child.name == step);
		}
	}
}
