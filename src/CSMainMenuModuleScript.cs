/*
 * Sets up the main menu by disabling the follow camera, starting the lobby music and showing the
 * menu, background and accessory panels; DoLastRun hides those same three panels.
 */
using UnityEngine;

public class CSMainMenuModuleScript : CSModuleBaseScript {

	public CSMainMenuModuleScript () {}

	public override void Initial()
	{}

	public override void Destroy()
	{}

	public override void DoFirstRun()
	{
		CSFollowCameraScript followCamera = Camera.main.gameObject.GetComponent<CSFollowCameraScript>();
		if(followCamera){
			followCamera.enabled = false;
		}
		
		CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_LOBBY,false,true);
		
		CSPanelControllerScript.ShowMainMenu();
		
		CSPanelControllerScript.ShowGameMenuBG();
		CSPanelControllerScript.ShowAccessoryButtonPanel();
	}

	public override void DoLastRun()
	{
		CSPanelControllerScript.HideMainMenu();
		
		CSPanelControllerScript.HideGameMenuBG();
		CSPanelControllerScript.HideAccessoryButtonPanel();
	}

	public override void DoRun()
	{
	}

    private void FadeInFinish()
    {
        // When a fade-in ends, switches to the gameplay module, unregisters this callback and
        // fades out over half a second.
        CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE);
        CSFadeUIScript.DestoryFadeInAction(new System.Action(FadeInFinish));

        CSFadeUIScript.CallFadeOut(null,0.5f);
    }

}
