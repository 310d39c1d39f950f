/*
 * Drives the fail screen: on first run it plays the lose music, shows the fail panel, puts the
 * angel in its fail pose and sets the main camera's follow mode to READY, and on last run it hides
 * the panel again.
 */
using UnityEngine;

public class CSFailModuleScript : CSModuleBaseScript {

	protected GameObject m_UIInstance;
	protected CSAngelScript m_AngelScript;

	protected GameObject m_SceneMaanger;
	protected CSSceneManagerScript m_SceneManagerScript;
	
	public CSFailModuleScript () {}

	/// <summary>
	/// Caches the scene manager and the angel, both found by tag; Destroy and DoFirstRun use these
	/// references, so this must run first.
	/// </summary>
	public override void Initial()
	{
		m_SceneMaanger = GameObject.FindGameObjectWithTag("SceneManager");
		m_SceneManagerScript = m_SceneMaanger.GetComponent<CSSceneManagerScript>();
		
		m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
	}
	public override void Destroy()
	{
		m_SceneManagerScript.DestroyScene();
	}

	public override void DoFirstRun()
	{
		CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_LOSE, true, false);
		CSPanelControllerScript.ShowFail();
		
		m_AngelScript.PlayFailPose();
		
		CSFollowCameraScript followCameraScript = Camera.main.GetComponent<CSFollowCameraScript>();
		followCameraScript.Mode = CSFollowCameraScript.MODE.READY;
	}

	public override void DoLastRun()
	{
		CSPanelControllerScript.HideFail();
	}

	public override void DoRun()
	{
	}

}
