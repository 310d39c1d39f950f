/*
 * Shows the login panel and waits for ChangeModule. Once no panel is open, it runs a one-second
 * fade-in, switches to the main menu module, then fades out over half a second.
 */
using UnityEngine;

public class CSLoginModuleScript : CSModuleBaseScript {

	/// <summary>
	/// Set by Initial and cleared by Destroy, so instance is null outside that span.
	/// </summary>
	public static CSLoginModuleScript s_instance;
	public static CSLoginModuleScript instance {
		get {
			return s_instance;
		}
	}

	private bool m_readyChangeModule;

	public CSLoginModuleScript () {}

	public override void Initial()
	{
		s_instance = this;
	}

	public override void Destroy()
	{
		s_instance = null;
	}

	public override void DoFirstRun()
	{
		CSPanelControllerScript.ShowLogin();

		m_readyChangeModule = false;
	}

	public override void DoLastRun()
	{
		CSPanelControllerScript.HideLogin();
	}

	public override void DoRun()
	{
		if(!m_readyChangeModule){
			return;
		}
		
		if(CSPanelControllerScript.CurrentPanel!=null){
			return;
		}
		
		// Starting the fade only while FadeType is FADE_NONE keeps later frames from requesting it
		// again.
		if(CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE){
			CSFadeUIScript.Instance.SetActive(true);
			CSFadeUIScript.CallFadeIn(new System.Action(FadeInFinish), 1.0f);
		}
	}

	public void ChangeModule()
	{
		m_readyChangeModule = true;
	}

	private void FadeInFinish()
	{
		CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE);
		// A new delegate wrapping the same method and target compares equal, so this removes the
		// callback registered in DoRun.
		CSFadeUIScript.DestoryFadeInAction(new System.Action(FadeInFinish));
		
		CSFadeUIScript.CallFadeOut(null,0.5f);
	}
}
