/*
 * Runs one play session as a small state machine. Initial caches the scene manager, player, angel
 * and camera components. DoFirstRun loads the selected scene, places the player and angel, starts
 * music and enters COUNT_DOWN. DoRun is called each frame: it steps the countdown once per second,
 * then walks the player forward in RUN until the static m_EnterSlidingLine flag is raised, and
 * then hands control to the sliding script. SlidingFinish is called from outside to end the slide
 * and report the result, and DoLastRun tears the scene down.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSGamePlayModule : CSModuleBaseScript {

	public enum PLAY_TYPE
	{
		NONE,
		COUNT_DOWN,
		SLIDING,
		RUN,
		SLIDING_FINISH,
	}

	protected PLAY_TYPE m_PlayType;

	protected GameObject m_SceneMaanger;
	protected GameObject m_Player;
	protected CSSlidingScript m_SlidingScript;
	protected CSSceneManagerScript m_SceneManagerScript;
	protected CSFollowCameraScript m_FollowCameraScript;

	protected CSAngelScript m_AngelScript;
	/// <summary>
	/// The starting 3 is replaced by 4 in DoFirstRun, so the first tick after one second lands on
	/// 3.
	/// </summary>
	protected int m_CountDown = 3;
	protected float m_CountDownTimer;

	/// <summary>
	/// Static and public so other code can raise it; RUN polls it each frame and clears it once it
	/// has been used.
	/// </summary>
	public static bool m_EnterSlidingLine = false;

	protected Transform m_UICamera;

	public PLAY_TYPE PlayType
	{
		get{return m_PlayType;}
	}

	/// <summary>
	/// Objects tagged SceneManager, GamePlayer, UICamera and Angel, and a main camera, must exist
	/// when this runs; the chained calls throw if one is missing.
	/// </summary>
	public override void Initial()
	{
		m_SceneMaanger = GameObject.FindGameObjectWithTag("SceneManager");
		m_SceneManagerScript = m_SceneMaanger.GetComponent<CSSceneManagerScript>();
		m_Player = GameObject.FindGameObjectWithTag("GamePlayer");
		m_SlidingScript = m_Player.GetComponent<CSSlidingScript>();
		
		m_UICamera = GameObject.FindGameObjectWithTag("UICamera").transform;
		
		m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
		
		m_FollowCameraScript = Camera.main.GetComponent<CSFollowCameraScript>();
	}
	public override void Destroy()
	{
	}

	public override void DoFirstRun()
	{
		// Parenting with zero local offset and identity rotation makes the main light move and
		// turn with the camera.
		GameObject mainLight = GameObject.FindGameObjectWithTag("MainLight");
		mainLight.transform.parent = Camera.main.transform;
		mainLight.transform.localPosition = Vector3.zero;
		mainLight.transform.localRotation = Quaternion.identity;
		m_AngelScript.CheckWearOnPlay();
		
		CSSelectScript.SetSelectData();
		
		CSPanelControllerScript.ShowHUD();
		
		CSFollowCameraScript followCamera = Camera.main.gameObject.GetComponent<CSFollowCameraScript>();
		if(followCamera){
			followCamera.enabled = true;
		}
		
		// The ready and link points are read below, only after the selected scene and its start
		// and end stages are loaded.
		m_SceneManagerScript.LoadScene(CSSelectScript.m_SelectScene.m_SceneType, CSSelectScript.m_SelectScene.m_SceneLevel);
		m_SceneManagerScript.LoadStartStage();
		m_SceneManagerScript.LoadEndStage();
		
		m_CountDown = 4;
		m_PlayType = PLAY_TYPE.COUNT_DOWN;
		m_CountDownTimer = Time.time;
		
		m_SlidingScript.SetStartPoint(m_SceneManagerScript.GetReadyPoint());
		m_AngelScript.Ready(m_SceneManagerScript.GetLinkPoint());
		
		m_SceneManagerScript.SetReadyCamera(CSSceneManagerScript.READY_CAMERA.CAMERA_01);
		
		
		
		m_FollowCameraScript.Mode = CSFollowCameraScript.MODE.READY;
		
		// Cleared so a flag left over from an earlier session cannot skip the run-up.
		m_EnterSlidingLine = false;

		// The tutorial shares the ocean track; scene types not listed here start no new music.
		if(CSSelectScript.m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA ||
		   CSSelectScript.m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TUTORIAL){
			CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_STAGE_OCEAN,true,true);
		}else if(CSSelectScript.m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC){
			CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_STAGE_TITANIC,true,true);
		}else if(CSSelectScript.m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK){
			CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_STAGE_CITY,true,true);
		}else if(CSSelectScript.m_SelectScene.m_SceneType == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE){
			CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_STAGE_SPACE,true,true);
		}

		CSPostProcessScript.StopRadialBlur();
	}

	public override void DoLastRun()
	{
		CSPanelControllerScript.HideHUD();
		CSPanelControllerScript.HideCapture();
		
		m_SceneManagerScript.DestroyScene();
		
		m_SlidingScript.Stop();
	}

	public override void DoRun()
	{
		switch(m_PlayType){
		case PLAY_TYPE.NONE:
			break;
		case PLAY_TYPE.COUNT_DOWN:
			// Ticks one second apart step the count from 4 to 3, 2, 1 and 0. At 3 stage tracking
			// starts, 2 and 1 switch the ready camera, and 0 takes the go branch. The timer
			// restarts on every tick except the last.
			if(Time.time-m_CountDownTimer>=1.0f){
				m_CountDown--;
				if(m_CountDown == 1){
					CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_BEGIN_ONE);
					CSHUDScript.PlayCountDownNumber(m_CountDown);
					m_CountDownTimer = Time.time;
					
					m_SceneManagerScript.SetReadyCamera(CSSceneManagerScript.READY_CAMERA.CAMERA_03);
				}else if(m_CountDown == 2){
					CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_BEGIN_TWO);
					CSHUDScript.PlayCountDownNumber(m_CountDown);
					m_CountDownTimer = Time.time;
					
					m_SceneManagerScript.SetReadyCamera(CSSceneManagerScript.READY_CAMERA.CAMERA_02);
				}else if(m_CountDown == 3){
					CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_BEGIN_THREE);
					CSHUDScript.PlayCountDownNumber(m_CountDown);
					m_CountDownTimer = Time.time;

					//Flurry
					int sceneidx = CSSelectScript.m_SelectScene.m_SceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
					int levelidx = CSSelectScript.m_SelectScene.m_SceneLevel;
					CSFlurryEventHandler.Instance.FirstGame_Start();
					CSFlurryEventHandler.Instance.Stage_Start(sceneidx*4+levelidx);
					Debug.Log("_scene_idx:"+sceneidx+"\n_level_idx:"+levelidx+"\nidx:"+(sceneidx*4+levelidx+1));

	
				}else{
					CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_BEGIN_GO);
					CSHUDScript.PlayCountDownNumber(m_CountDown);
					
					m_AngelScript.PlayRunPose();
					
					m_PlayType = PLAY_TYPE.RUN;
					
					m_FollowCameraScript.SwitchToSlide();
					
					// The field of view snaps to 50 and then eases back to 60 over two seconds;
					// the tween removes itself when it ends.
					Camera.main.fieldOfView = 50;
					
					TweenParms parms = new TweenParms();
					parms.AutoKill(true);
					parms.Prop("fieldOfView",60f);
					parms.Ease(EaseType.EaseOutSine);
					HOTween.To(Camera.main,2,parms);
					
					
				}
			}
			break;
		case PLAY_TYPE.RUN:
			// Moves the player along its facing at 2.5 units per second, scaled by frame time,
			// until the sliding line flag appears.
			m_Player.transform.position += m_Player.transform.forward*Time.deltaTime*2.5f;
			
			if(m_EnterSlidingLine){
				CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_SLIDE);
				m_AngelScript.StartSliding(true);
				m_SceneManagerScript.PlayTracker();
				
				m_SlidingScript.Play();
				m_PlayType = PLAY_TYPE.SLIDING;
				CSHUDScript.StartSliding();
				
				m_EnterSlidingLine = false;
			}
			break;
		case PLAY_TYPE.SLIDING:
			break;
		case PLAY_TYPE.SLIDING_FINISH:
			break;
		}
	}

	/// <summary>
	/// Stops the sliding script and moves to SLIDING_FINISH, which DoRun ignores. It then reports
	/// the stage end with the saved combo, gold and score, using the same stage index that the
	/// countdown computes.
	/// </summary>
	public void SlidingFinish()
	{
		CSHUDScript.Pass();
		
		m_SlidingScript.Stop();
		m_SlidingScript.SlidingFinish();
		
		m_PlayType = PLAY_TYPE.SLIDING_FINISH;

		//Flurry
		int sceneidx = CSSelectScript.m_SelectScene.m_SceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
		int levelidx = CSSelectScript.m_SelectScene.m_SceneLevel;
		CSFlurryEventHandler.Instance.Stage_End(sceneidx*4+levelidx,"StageClear",CSSaveDataScript.m_GameplayMaxCombo,CSSaveDataScript.m_GameplayGold,CSSaveDataScript.m_GameplayScore);
	}

}
