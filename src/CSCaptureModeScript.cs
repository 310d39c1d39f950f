/*
 * Flies the angel's parent object along a spline supplied by the scene manager toward the end
 * stage, then hands over to the capture UI. StartFlyToStage computes the static finish score,
 * shows the camera-shot UI, fetches the spline and its iterator and turns fly mode on; Update does
 * nothing until then. Each frame of flight advances the spline offset, moves and turns the parent,
 * and checks progress thresholds: at 0.6 the follow camera looks at the stage, at 0.9 the landing
 * pose plays, and at 1.0 the camera is set up for the shot and the capture panel opens.
 * EndCaptureMode undoes the UI and camera changes.
 */
using UnityEngine;

public class CSCaptureModeScript : MonoBehaviour {
	public GameObject		m_ScreenShotCamera = null;
	public UniSplineComponent m_Spline;
	public float m_Speed = 1;
	public float m_Curspeed;
	public float m_Position;
	public Ease.Easing m_Easing;
	public Vector3 m_Up = Vector3.up;
	public Transform m_LookTarget;
	protected BaseSpline.SplineIterator m_Iter;
	/// <summary>
	/// Static, so it is shared by all instances and readable without one; it is written only in
	/// StartFlyToStage.
	/// </summary>
	public static float	m_FinishScore = 0;
	/// <summary>
	/// x weights the gold rate and y weights the time rate.
	/// </summary>
	public Vector2		m_FinishScoreMultiply = new Vector2( 0.4f,0.6f );
	protected GameObject m_ScreenShotCameraInstance = null;
	protected GameObject m_CameraShotUIRoot = null;
	protected UITexture m_ScreenShotUITexture	= null;	
	protected CSAngelScript m_AngelScript		= null;
	protected GameObject m_SceneMaanger			= null;
	protected CSSceneManagerScript	m_SceneManagerScript = null;
	protected Transform		m_CapturePoint		= null;
	protected bool			m_FlyMode			= false;
	protected bool			m_IsLanding			= false;
	protected bool			m_IsCameraStand		= false;


	void Awake()
	{
		m_CameraShotUIRoot = GameObject.FindGameObjectWithTag("CameraShotUIRoot");
		// Hidden at startup; StartFlyToStage shows it again and looks it up afresh if this
		// reference is null.
		m_CameraShotUIRoot.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		if (m_SceneMaanger == null)
		{
			m_SceneMaanger = GameObject.FindGameObjectWithTag("SceneManager");
			// m_SceneManagerScript is assigned only here, and the flight and end-stage code
			// depends on it, so Start must have run before StartFlyToStage is called.
			m_SceneManagerScript=m_SceneMaanger.GetComponent<CSSceneManagerScript>();
		}
		m_AngelScript=GetComponent<CSAngelScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(m_FlyMode)
		{
			Vector3 previousPosition;
			// Progress is distance travelled over spline length: with speed 1 and a length of 20,
			// the ratio reaches 0.6 after 12 seconds and 1.0 after 20.
			m_Position += m_Speed * Time.deltaTime;
			m_Iter.SetOffset(Ease.EaseByType(m_Easing, 
			                                 0f,
			                                 m_Spline.Spline.Length,
			                                 m_Position / m_Spline.Spline.Length
			                                 ));
			previousPosition=transform.parent.position;
			// Direction is taken before moving, from the old position to the new point, so the
			// parent faces along its path of travel.
			Vector3 direction=m_Iter.GetPosition() - transform.parent.position;
			transform.parent.position = m_Iter.GetPosition();
			transform.parent.rotation = Quaternion.LookRotation(direction.normalized);
			// Actual speed covered this frame, for example 0.5 units in 0.02 s gives 25 units per
			// second.
			m_Curspeed=(transform.parent.position-previousPosition).magnitude/Time.deltaTime;

			// Both one-shot flags are reset in StartFlyToStage, so each flight triggers these
			// steps once.
			if( !m_IsCameraStand && m_Position/m_Spline.Spline.Length >= 0.6f )
			{
				m_IsCameraStand = true;
				CSFollowCameraScript c=Camera.main.GetComponent<CSFollowCameraScript>();
				c.m_StandPoint=m_SceneManagerScript.GetEndStageCameraStandPoint();
				c.Mode=CSFollowCameraScript.MODE.LOOKATSTAGE;
			}
			if( !m_IsLanding &&  m_Position/m_Spline.Spline.Length >=0.9f )
			{
				m_IsLanding=true;
				m_AngelScript.PlayLandingPose();
			}

			if( m_Position/m_Spline.Spline.Length >= 1.0f )
			{
				CSFollowCameraScript c=Camera.main.GetComponent<CSFollowCameraScript>();
				c.ResetForCameraShot(
						CSCommonFunctionScript.GetChildByEquals(m_AngelScript.CameraLensMove.transform,
																"Camera01"),
						CSCommonFunctionScript.GetChildByEquals(m_AngelScript.CameraLensMove.transform,
						                                        "Camera01.Target"));

				Transform	LinkPoint=m_SceneManagerScript.GetEndStageLinkPoint();
				m_AngelScript.transform.parent.transform.localRotation = LinkPoint.rotation;

				GameObject capturePanel=CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL);
				CSCapturePanelControlScript capturePanelControl=capturePanel.GetComponent<CSCapturePanelControlScript>();
				capturePanelControl.ShowUI();
				// Leaving fly mode stops Update's work, so this end-of-path block runs a single
				// time per flight.
				m_FlyMode = false;
			}
		}
	}

	public void StartFlyToStage()
	{
		float	fTimeRate;
		float	fGoldRate;

		fTimeRate=CSSceneManagerScript.Instance.GetTimeRate(CSSaveDataScript.m_GameplayTime);
		fGoldRate=CSSceneManagerScript.Instance.GetGoldRate(CSSaveDataScript.m_GameplayGold);
		// With the default multipliers, a gold rate of 0.5 and a time rate of 1 give 0.5*0.4 +
		// 1*0.6 = 0.8.
		m_FinishScore=fGoldRate*m_FinishScoreMultiply.x + 
						fTimeRate*m_FinishScoreMultiply.y;

		if (m_CameraShotUIRoot == null)
		{
			m_CameraShotUIRoot = GameObject.FindGameObjectWithTag("CameraShotUIRoot");
		}
		m_CameraShotUIRoot.SetActive(true);
		Transform t;
		t=CSCommonFunctionScript.GetChildByEquals(m_CameraShotUIRoot.transform,"Camera");
		CSCameraShotScript c=t.GetComponent<CSCameraShotScript>();
		c.Reset();
		CSPanelControllerScript.ShowCapture();
		CSScreenShotDataInterface.Instance.ClearTextureList();

		// Narrowed for the flight; EndCaptureMode restores 60.
		Camera.main.fieldOfView = 30;
		m_Spline = m_SceneManagerScript.GetFlyPath();
		m_Iter = m_Spline.Spline.GetIterator();
		m_Iter.SetTransform(m_Spline.transform);
		m_FlyMode=true;
		m_IsLanding = false;
		m_IsCameraStand = false;
		CSFollowCameraScript cs=Camera.main.GetComponent<CSFollowCameraScript>();
		if(cs!=null)
		{
			cs.Mode=CSFollowCameraScript.MODE.FLYTOSTAGE;
			cs.LockCamera=true;
		}

		// Each flight restarts from the beginning of the path.
		m_Position=0;

	}

	public void EndCaptureMode()
	{
		CSPanelControllerScript.HideCapture();
		m_CameraShotUIRoot.SetActive(false);
		CSFollowCameraScript cs=Camera.main.GetComponent<CSFollowCameraScript>();
		cs.Mode=CSFollowCameraScript.MODE.READY;
		// Removes every object parented under the main camera before the normal field of view is
		// restored.
		foreach (Transform child in Camera.main.transform)
		{
			Destroy(child.gameObject);
		}

		Camera.main.fieldOfView = 60;
	}

	private void FadeInFinish()
	{
		// Makes the parent rigidbody kinematic, switches module, removes this method from the
		// fade-in callbacks so it does not fire again, and starts a three-second fade-out.
		m_AngelScript.transform.parent.rigidbody.isKinematic = true;

		CSModuleSystemInterface.Instance.ChangeModule( 4 );
	
		CSFadeUIScript.DestoryFadeInAction( new System.Action( FadeInFinish ));
		CSFadeUIScript.CallFadeOut( null, 3f ); 		
	}
}
