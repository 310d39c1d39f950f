/*
 * Singleton that instantiates a level prefab from Resources by scene type and level, totals its
 * gold, and places start and end stage prefabs against link points. LoadScene has to run before
 * LoadStartStage, which reads LinkPoint from the loaded scene. LoadEndStage attaches to the slide
 * pipe's end point. The scene's tracker animation is driven through SetTrackerSpeed and
 * PlayTracker. GetTimeRate and GetGoldRate turn a run's time and gold into scores from 0 to 1.
 * DestroyScene tears it all down.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSSceneManagerScript : MonoBehaviour {

	/// <summary>
	/// Maps a scene type to its per-level prefab names, indexed by level - 1.
	/// </summary>
	[System.Serializable]
	public class CSScenePrefab {
		public string[]	m_SceneNameArray;
		public CSGlobalDefineScript.SCENE_TYPE m_SceneType;
	}

	public enum READY_CAMERA {
		CAMERA_01, CAMERA_02, CAMERA_03
	}

	#region "public variables"
	public CSScenePrefab[] 	m_ScenePrefab;
	/// <summary>
	/// GetGoldRate divides by total gold times this factor, so 75% of the gold already gives a full
	/// score.
	/// </summary>
	public float		m_CoinFactor = 0.75f;
	#endregion

	#region "protected variables"
	/// <summary>
	/// Set in Awake; the last instance to wake becomes Instance.
	/// </summary>
	protected static CSSceneManagerScript ms_Instance;
	protected GameObject m_LoadStartStage;
	protected GameObject m_LoadEndStage;
	protected GameObject m_LoadScene;
	protected Animation 	m_Animation;
	protected CSGlobalDefineScript.SCENE_TYPE m_LoadSceneType;		// now load scene type.
	/// <summary>
	/// These three define the time scoring window in seconds used by GetTimeRate; LoadScene sets
	/// them to zero.
	/// </summary>
	protected float	m_CurrentAverageTime;		// for average time count.
	protected float m_CurrentLowerTime;			// for lower time count.
	protected float m_CurrentUpperTime;			// for upper time count.
	protected int	m_CurrentTotalGold;			// for current total golds.
	protected int 	m_CurrentAmountGold;		// for current amount golds.
	#endregion

	#region "public properties"
	public static CSSceneManagerScript Instance { get { return ms_Instance; } }
	public int CurrentTotalGold { get { return m_CurrentTotalGold; } }
	public int CurrentAmountGold { get { return m_CurrentAmountGold; } }
	#endregion

	#region "private functions"
	private void Awake() {
		ms_Instance = this;
	}
	#endregion

	#region "public functions"
	public void LoadScene(CSGlobalDefineScript.SCENE_TYPE type, int level) {
		// Only the previous level is destroyed here; start and end stages are left in place.
		Destroy(m_LoadScene);

		m_LoadSceneType = type;
		// Totals are reset so they count only the scene loaded now.
		m_CurrentTotalGold = 0;
		m_CurrentAmountGold = 0;
		m_CurrentAverageTime = 0.0f;
		m_CurrentLowerTime = 0.0f;
		m_CurrentUpperTime = 0.0f;

		// load pui scene prefab.
		for(int i = 0; i < m_ScenePrefab.Length; i++) {
			// Every entry matching the type is loaded; with duplicates, gold sums over all of them
			// but m_LoadScene keeps only the last.
			if(m_ScenePrefab[i].m_SceneType == type) {
				string assetPath = null;
				if(type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA) {
					// Level is 1-based: level 1 reads index 0, so level 0 or a level past the
					// array goes out of range.
					assetPath= "Scene/Sea/" + m_ScenePrefab[i].m_SceneNameArray[level - 1];
				}
				else if(type == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC) {
					assetPath= "Scene/Titanic/" + m_ScenePrefab[i].m_SceneNameArray[level - 1];
				}
				else if(type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK) {
					assetPath= "Scene/SkyPark/" + m_ScenePrefab[i].m_SceneNameArray[level - 1];
				}
				else if(type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE) {
					assetPath= "Scene/Space/" + m_ScenePrefab[i].m_SceneNameArray[level - 1];
				}
				else if(type == CSGlobalDefineScript.SCENE_TYPE.SCENE_TUTORIAL) {
					assetPath= "Scene/0.Tutorial/" + m_ScenePrefab[i].m_SceneNameArray[level - 1];
				}

				// Scene types with no branch above leave assetPath null.
				GameObject sceneObject = (Resources.Load(assetPath , typeof(GameObject)) as GameObject);
				if(sceneObject != null) {
					m_LoadScene = Instantiate(sceneObject, Vector3.zero, Quaternion.identity) as GameObject;
					m_LoadScene.transform.parent = transform;
					// Gold totals come from every obstacle group anywhere under the instantiated
					// scene.
					CSObstacleGroupScript[] obstacleItem = m_LoadScene.GetComponentsInChildren<CSObstacleGroupScript>();
					foreach(CSObstacleGroupScript item in obstacleItem) {
						m_CurrentTotalGold += item.totalGold;
						m_CurrentAmountGold += item.amountGold;
					}
				}
				else {
					Debug.LogError("Scene(" + assetPath + ") loaded fail!");
				}
			}
		}
	
		// target tracker.
		Transform targetTracker = GetTracker();
		if(targetTracker != null) {
			// The animation sits on the tracker's parent; it is stopped so it waits for
			// PlayTracker.
			m_Animation = targetTracker.parent.animation;
			m_Animation.Stop();
		}
	}

	public void LoadStartStage() {
		string assetPath = "Scene/StartStage";
		GameObject prefab = (Resources.Load(assetPath , typeof(GameObject)) as GameObject);
		if(prefab == null) {
			return;
		}
	
		m_LoadStartStage = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		m_LoadStartStage.transform.parent = transform;

		// Dereferences m_LoadScene, so LoadScene has to have run first.
		Transform targetLinkPoint = CSCommonFunctionScript.GetChildByEquals(m_LoadScene.transform, "LinkPoint");
		if(targetLinkPoint != null) {
			// Rotation is applied first so that linkPoint.position below already reflects the
			// rotated stage.
			m_LoadStartStage.transform.localRotation = targetLinkPoint.localRotation;
		}

		Transform linkPoint = CSCommonFunctionScript.GetChildByEquals(m_LoadStartStage.transform, "LinkPoint");
		if(targetLinkPoint != null && linkPoint != null) {
			// The stage was created at the origin, so shifting it by the gap between the link
			// points joins them; for example, target (0,0,50) and stage link (0,0,-5) give
			// (0,0,55).
			Vector3 diff = targetLinkPoint.position - linkPoint.position;
			m_LoadStartStage.transform.localPosition = diff;
		}
	}

	public void LoadEndStage() {
		string assetPath = "Scene/EndStage";
		GameObject prefab = (Resources.Load(assetPath , typeof(GameObject)) as GameObject);
		if(prefab == null) {
			return;
		}
		
		m_LoadEndStage = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
		m_LoadEndStage.transform.parent = transform;
		
		Transform targetEndPoint = CSSlidePipeScript.GetEndPoint();
		Transform linkPoint = CSCommonFunctionScript.GetChildByEquals(m_LoadEndStage.transform, "LinkPoint");

		if(targetEndPoint != null && linkPoint != null) {
			// Reparented under the pipe end; negating the link point's local offset puts that link
			// point on the end point, so a link at (2,0,3) gives (-2,0,-3).
			m_LoadEndStage.transform.parent = targetEndPoint;
			m_LoadEndStage.transform.localRotation = Quaternion.identity;
			m_LoadEndStage.transform.localPosition = Vector3.zero;
			m_LoadEndStage.transform.localPosition = new Vector3(-linkPoint.localPosition.x, -linkPoint.localPosition.y, -linkPoint.localPosition.z);
		}
	}

	public void DestroyScene() {
		if(m_Animation != null) {
			m_Animation.Stop();
		}

		if(m_LoadScene != null) {
			Destroy(m_LoadScene);
		}

		if(m_LoadStartStage != null) {
			Destroy(m_LoadStartStage);
		}

		if(m_LoadEndStage != null) {
			Destroy(m_LoadEndStage);
		}

		// Cleared so the Get* methods that check these fields return null.
		m_Animation =  null;
		m_LoadScene = null;
		m_LoadStartStage = null;
		m_LoadEndStage = null;
	}

	public Transform GetStartPoint() {
		if(m_LoadScene == null) {
			return null;
		}

		return CSCommonFunctionScript.GetChildByContains(m_LoadScene.transform, "StartPoint");
	}

	public Transform GetReadyPoint() {
		if(m_LoadStartStage == null) {
			return null;
		}
		return CSCommonFunctionScript.GetChildByContains(m_LoadStartStage.transform, "ReadyPoint");
	}

	public Transform GetCapturePoint() {
		if(m_LoadEndStage == null) {
			return null;
		}
		return CSCommonFunctionScript.GetChildByContains(m_LoadEndStage.transform, "CapturePoint");
	}

	public Transform GetLinkPoint() {
		if(m_LoadStartStage == null) {
			return null;
		}
		return CSCommonFunctionScript.GetChildByContains(m_LoadStartStage.transform, "LinkPoint");
	}

	public Transform GetTracker() {
		if(m_LoadScene == null) {
			return null;
		}

		// A child whose name contains "Sphere" is preferred; "Tracker" is the fallback.
		Transform targetTracker = CSCommonFunctionScript.GetChildByContains(m_LoadScene.transform, "Sphere");
		if(targetTracker == null) {
			targetTracker = CSCommonFunctionScript.GetChildByContains(m_LoadScene.transform, "Tracker");
		}
		return targetTracker;
	}

	public Transform GetDummy(string dummyname) {
		if(m_LoadScene == null) {
			return null;
		}
		
		return CSCommonFunctionScript.GetChildByContains(m_LoadScene.transform, dummyname);
	}

	public void SetTrackerSpeed(float speed) {
		if(m_Animation) {
			// Iterating an Animation yields each AnimationState, so the speed applies to every
			// clip.
			foreach (AnimationState item in m_Animation) {
				item.speed = speed;
			}
		}
	}

	public void PlayTracker() {
		if(m_Animation) {
			m_Animation.Play();
		}
	}

	public void HideScene() {
		if(m_LoadScene == null) {
			return;
		}
	
		m_LoadScene.SetActive(false);
	}


	public void ShowScene() {
		if(m_LoadScene == null) {
			return;
		}
		
		m_LoadScene.SetActive(true);
	}

	public void SetReadyCamera(READY_CAMERA type) {
		Transform dummyPoint = null;

		switch(type) {
		case READY_CAMERA.CAMERA_01:
			// Assumes LoadStartStage has run; there is no null check on the stage or the camera
			// point.
			dummyPoint = CSCommonFunctionScript.GetChildByEquals(m_LoadStartStage.transform, "Camera1");
			break;
		case READY_CAMERA.CAMERA_02:
			dummyPoint = CSCommonFunctionScript.GetChildByEquals(m_LoadStartStage.transform, "Camera2");
			break;
		case READY_CAMERA.CAMERA_03:
			dummyPoint = CSCommonFunctionScript.GetChildByEquals(m_LoadStartStage.transform, "Camera3");
			break;
		}
	
		Camera.main.transform.position = dummyPoint.position;
		Camera.main.transform.rotation = dummyPoint.rotation;

		// Snaps the FOV to 60, then tweens it to 50 over 0.75 s with a sine ease-out; AutoKill
		// removes the tween when it finishes.
		Camera.main.fieldOfView = 60.0f;
		TweenParms p = new TweenParms();
		p.AutoKill(true);
		p.Prop("fieldOfView", 50.0f);
		p.Ease(EaseType.EaseOutSine);
		HOTween.To(Camera.main, 0.75f, p);
	}

	public float GetTimeRate(float time) {
		// Input is in milliseconds. The window runs from avg + lower (score 0) down to avg - upper
		// (score 1). With avg 60, lower 10 and upper 10 the window is 70 to 50, so 55000 ms gives
		// (70 - 55) / 20 = 0.75.
		float cur = time / 1000.0f;
		float startTime = m_CurrentAverageTime + m_CurrentLowerTime;
		float finishTime = m_CurrentAverageTime - m_CurrentUpperTime;

		// An empty or inverted window returns 0, which also avoids dividing by zero.
		if(startTime - finishTime <= 0.0f) {
			return 0.0f;
		}
		cur = Mathf.Clamp(cur, finishTime, startTime);
		float timeRate = (startTime - cur) / (startTime - finishTime);
		timeRate = Mathf.Clamp01(timeRate);
		return timeRate;	
	}

	public float GetGoldRate(int golds) {
		// A scene with no gold scores 0 instead of dividing by zero.
		if(m_CurrentTotalGold <= 0) {
			return 0.0f;
		}

		float goldRate = golds;
		// With total 100 and factor 0.75, 30 gold gives 0.4, and 75 or more is clamped to 1.
		goldRate /= m_CurrentTotalGold * m_CoinFactor;
		goldRate = Mathf.Clamp01(goldRate);
		return goldRate;
	}

	public UniSplineComponent GetFlyPath() {
		// Requires LoadEndStage to have run; this method and the two below dereference
		// m_LoadEndStage without a check.
		return m_LoadEndStage.GetComponentInChildren<UniSplineComponent>();
	}
	public Transform GetEndStageLinkPoint() {
		return CSCommonFunctionScript.GetChildByContains(m_LoadEndStage.transform, "LinkPoint");
	}

	public Transform GetEndStageCameraStandPoint() {
		return CSCommonFunctionScript.GetChildByContains(m_LoadEndStage.transform, "CameraStandPoint");
	}
	#endregion
}
