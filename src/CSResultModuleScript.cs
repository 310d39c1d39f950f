/*
 * Shows the result panel on first run and hides it on last run, destroying m_UIInstance first if
 * one is set; Destroy tears the scene down through the scene manager that Initial cached.
 */
using UnityEngine;

public class CSResultModuleScript : CSModuleBaseScript {

	public GameObject m_UI;
	protected GameObject m_UIInstance;

	protected CSAngelScript m_AngelScript;
	
	protected GameObject m_SceneMaanger;
	protected CSSceneManagerScript m_SceneManagerScript;

	public CSResultModuleScript () {}

	/// <summary>
	/// Must run before Destroy, which calls through the reference cached here.
	/// </summary>
	public override void Initial()
	{
		m_SceneMaanger = GameObject.FindGameObjectWithTag("SceneManager");
		m_SceneManagerScript = m_SceneMaanger.GetComponent<CSSceneManagerScript>();
	}
	public override void Destroy()
	{
		m_SceneManagerScript.DestroyScene();
	}

	public override void DoFirstRun()
	{
		CSPanelControllerScript.ShowResult();
	}

	public override void DoLastRun()
	{
		if(m_UIInstance!=null){
			Object.Destroy(m_UIInstance);
		}
		CSPanelControllerScript.HideResult();
	}

	public override void DoRun()
	{
	}

}
