/*
 * Advances the saved tutorial step when a tutorial button is clicked. VIEW_REFEREE moves from
 * VIEW_REFEREE to SELECT_TUTORIAL_SCENELV1, and GETREWARD_TEST moves from GET_MISSIONREWARD to
 * TASK_COLSE, after which ChangeStep applies the new step. Each button acts only in its own step,
 * so clicks in any other step leave the tutorial unchanged.
 */
using UnityEngine;

public class CSTutorialStepButtonScript : MonoBehaviour {
	
	public enum BUTTON_TYPE {
		VIEW_REFEREE,
		GETREWARD_TEST
	};
	
	public BUTTON_TYPE m_Button;
	
	void OnClick() {
		if(m_Button == BUTTON_TYPE.VIEW_REFEREE) {
			if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.VIEW_REFEREE) {
				CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_TUTORIAL_SCENELV1;
				CSTutorialStepScript.ChangeStep();
			}
		}else if(m_Button == BUTTON_TYPE.GETREWARD_TEST) {
			if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.GET_MISSIONREWARD) {
				CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.TASK_COLSE;
				CSTutorialStepScript.ChangeStep();
			}
		}
	}
	
}
