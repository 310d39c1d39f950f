/*
 * When no screen fade is running, the click resets the time scale and fades the screen in. It then
 * switches to the main-menu module, sets the stage menu to open directly and fades out.
 */
using UnityEngine;

public class CSItemOverGoToMainButtonScript : MonoBehaviour {

	// Call when user click the button
	void OnClick()
	{
		if(CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE){
			Time.timeScale = 1;
			CSFadeUIScript.Instance.SetActive(true);
			CSFadeUIScript.CallFadeIn(FinishForHome, 1);
			CSAudioManager.PlaySound(2);
		}
		
	}
	
	void FinishForHome()
	{
		// The callback removes itself so it runs only once.
		CSFadeUIScript.DestoryFadeInAction(FinishForHome);
		CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE);
		
		CSMainMenuControlScript.directOpenStageMenu = true;
		CSFadeUIScript.CallFadeOut(null, 0.5f);
	}
}
