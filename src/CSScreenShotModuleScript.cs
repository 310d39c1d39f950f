/*
 * Prepares the capture scene after play. DoFirstRun computes a finish score from the gold and time
 * rates, shows the capture UI and loads the capture scene. It then poses the angel at its
 * CapturePoint and sets a locked camera with a 30-degree field of view. DoLastRun hides the UI,
 * removes everything parented under the main camera and restores a 60-degree field of view.
 */
using UnityEngine;

public class CSScreenShotModuleScript : CSModuleBaseScript {

	public GameObject m_ScreenShotCamera;
	protected GameObject m_ScreenShotCameraInstance;
	
	//image
	protected GameObject m_CameraShotUIRoot;
	protected UITexture m_ScreenShotUITexture;
	
	protected CSAngelScript m_AngelScript;
	
	protected GameObject m_SceneMaanger;
	protected CSSceneManagerScript m_SceneManagerScript;
	protected Transform m_CapturePoint;

	/// <summary>
	/// Static so other code can read the result of the latest DoFirstRun.
	/// </summary>
	public static float m_FinishScore = 0;
	/// <summary>
	/// x weights the gold rate and y the time rate; with the defaults, goldRate 0.5 and timeRate 1
	/// give 0.5*0.4 + 1*0.6 = 0.8.
	/// </summary>
	public Vector2 m_FinishScoreMultiply = new Vector2(0.4f,0.6f);

	#region Function
	#region Event
	/// <summary>
	/// Caches the scene manager early; DoFirstRun repeats the lookup only if it is still missing.
	/// </summary>
	private void Awake()
	{
		if(m_SceneMaanger==null){
			m_SceneMaanger = GameObject.FindGameObjectWithTag("SceneManager");
			m_SceneManagerScript = m_SceneMaanger.GetComponent<CSSceneManagerScript>();
		}
	}
	#endregion

	public override void Initial()
	{
	}
	public override void Destroy()
	{
	}


	public override void DoFirstRun()
	{
		m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();

		//like result
		float timeRate = CSSceneManagerScript.Instance.GetTimeRate(CSSaveDataScript.m_GameplayTime);
		float goldRate = CSSceneManagerScript.Instance.GetGoldRate(CSSaveDataScript.m_GameplayGold);
		
		m_FinishScore = goldRate*m_FinishScoreMultiply.x + timeRate*m_FinishScoreMultiply.y;
		// Kept after the first lookup, because the tag search cannot find the root once DoLastRun
		// has deactivated it.
		if(m_CameraShotUIRoot==null){
			m_CameraShotUIRoot = GameObject.FindGameObjectWithTag("CameraShotUIRoot");
		}
		m_CameraShotUIRoot.SetActive(true);
		Transform taregtObj = CSCommonFunctionScript.GetChildByEquals(m_CameraShotUIRoot.transform,"Camera");
		CSCameraShotScript cameraShotScript = taregtObj.GetComponent<CSCameraShotScript>();
		cameraShotScript.Reset();
				
		CSPanelControllerScript.ShowCapture();
		
		CSScreenShotDataInterface.Instance.ClearTextureList();

		if(m_SceneMaanger==null){
			m_SceneMaanger = GameObject.FindGameObjectWithTag("SceneManager");
			m_SceneManagerScript = m_SceneMaanger.GetComponent<CSSceneManagerScript>();
		}
		m_SceneManagerScript.LoadScene(CSGlobalDefineScript.SCENE_TYPE.SCENE_CAPTURE, 1);
		
		// CapturePoint is looked up under the scene manager only after the capture scene has been
		// loaded.
		m_CapturePoint = CSCommonFunctionScript.GetChildByEquals(m_SceneMaanger.transform,"CapturePoint");
		
		Camera.main.fieldOfView = 30;
		
		m_AngelScript.ReadyToScreanShot(m_CapturePoint);
		
		CSFollowCameraScript followCameraScript = Camera.main.GetComponent<CSFollowCameraScript>();
		if(followCameraScript!=null){
			followCameraScript.Mode = CSFollowCameraScript.MODE.READY;
			followCameraScript.LockCamera = true;
		}
	}

	public override void DoLastRun()
	{
		CSPanelControllerScript.HideCapture();
		
		m_CameraShotUIRoot.SetActive(false);
		
		CSFollowCameraScript followCameraScript = Camera.main.GetComponent<CSFollowCameraScript>();
		followCameraScript.Mode = CSFollowCameraScript.MODE.READY;
		
		// Destroys every child of the main camera, whatever code added it.
		foreach(Transform child in Camera.main.transform){
			Destroy(child.gameObject);
		}
		
		Camera.main.fieldOfView = 60;
	}

	public override void DoRun()
	{
	}
	
	private void FadeInFinish()
	{
		// Switches to module number 4, unregisters this callback and fades out over half a second.
		CSModuleSystemInterface.Instance.ChangeModule(4);
		CSFadeUIScript.DestoryFadeInAction(FadeInFinish);
		
		CSFadeUIScript.CallFadeOut(null,0.5f);
	}

	#endregion
}
