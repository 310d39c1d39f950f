/*
 * Moves a capture camera smoothly toward a follow transform while it keeps looking at an eased
 * look target, and captures up to three photos from its render texture on request. Two root-level
 * helper GameObjects hold the smoothed positions. Update eases them toward the targets each frame,
 * and Reset snaps them onto new targets. Capture works as in the other camera-shot class: a static
 * request flag is consumed in OnPostRender, and the photo is stored and sent to the capture
 * panel's camera button.
 */
using UnityEngine;

public class CSCaptureCameraScript : MonoBehaviour {

	#region "public variables"
	public Transform m_FollowCamera;
	public Transform m_LookTarget;
	#endregion

	#region "protected variables"
	/// <summary>
	/// Separate from CSCameraShotScript's flag, so each class has to be requested through its own
	/// TakePicture.
	/// </summary>
	protected static bool m_IsTakePicture = false;
	/// <summary>
	/// Smoothed position holder; the camera copies its position each frame.
	/// </summary>
	protected GameObject m_CurrentFollowCamera;
	protected GameObject m_CurrentLookTarget;
	protected int m_CurrentPhotoIndex = 0;				// current photo index.
	protected Texture2D[] m_SaveTextureArray = new Texture2D[PHOTOARRAY];		// save photos.
	#endregion

	#region "protected unitiy functions"
	// request photo amount.
	protected static int PHOTOARRAY = 3;
	
	private void Awake () {
		m_CurrentFollowCamera = new GameObject("CurrentFollowCamera");
		m_CurrentLookTarget = new GameObject("CurrentLookTarget");

		m_CurrentFollowCamera.transform.position = Vector3.zero;
		m_CurrentFollowCamera.transform.rotation = Quaternion.identity;

		m_CurrentLookTarget.transform.position = Vector3.zero;
		m_CurrentLookTarget.transform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// The helpers are created at the scene root, not as children, so they have to be destroyed
	/// explicitly.
	/// </summary>
	private void OnDestroy()  {
		Destroy(m_CurrentFollowCamera);
		Destroy(m_CurrentLookTarget);
	}

	private void Start() {
		camera.targetTexture.width = Screen.width;
		camera.targetTexture.height = Screen.height;
		
		// create photo texture.
		for(int i = 0; i < PHOTOARRAY; i++) {		
			m_SaveTextureArray[i] = new Texture2D(camera.targetTexture.width, camera.targetTexture.height, TextureFormat.RGB24, false, true);
		}

		m_CurrentPhotoIndex = 0;
	}

	private void Update() {
		// Without both targets the camera stays where it is.
		if(m_FollowCamera == null || m_LookTarget == null) {
			return;
		}

		// With t = Time.deltaTime, each frame closes only part of the gap (about 1/60 at 60 fps),
		// which eases the motion. Vector3.Slerp treats the points as directions from the world
		// origin, so the path curves around the origin.
		m_CurrentFollowCamera.transform.position = Vector3.Slerp(m_CurrentFollowCamera.transform.position, m_FollowCamera.position, Time.deltaTime);
		m_CurrentLookTarget.transform.position = Vector3.Slerp(m_CurrentLookTarget.transform.position, m_LookTarget.position, Time.deltaTime);
		transform.position = m_CurrentFollowCamera.transform.position;
		// Using the follow transform's up vector makes the camera's roll follow that transform.
		transform.LookAt(m_CurrentLookTarget.transform.position, m_FollowCamera.up);
	}
	
	private void OnPostRender () {
		// When all slots are full, requests stay pending until Reset sets the index back to 0.
		if(m_CurrentPhotoIndex >= PHOTOARRAY) {
			return;
		}
		
		if(m_IsTakePicture) {
			Texture2D photo = CSScreenShotScript.CaptureScreenFromRenderTexture(camera.targetTexture, m_SaveTextureArray[m_CurrentPhotoIndex]);
			if(photo) {
				CSScreenShotDataInterface.Instance.StoreTexture(photo);
				GameObject capturePanel = CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL);
				if(capturePanel) {
					Transform cameraButton = CSCommonFunctionScript.GetChildByContains(capturePanel.transform, "CameraButton");
					if(cameraButton) {
						cameraButton.gameObject.SendMessage("Capture", photo);
					}
				}
				m_CurrentPhotoIndex++;
			}

			m_IsTakePicture = false;
		}
	}
	#endregion

	#region "public functions"
	public static void TakePicture() {
		m_IsTakePicture = true;
	}

	/// <summary>
	/// Null arguments leave the old targets in place. The helpers jump straight to the new targets
	/// so the camera does not sweep across. Unlike CSCameraShotScript.Reset, this leaves the
	/// request flag as it is.
	/// </summary>
	public void Reset(Transform follow, Transform look) {
		if(follow == null || look == null) {
			return;
		}

		m_FollowCamera = follow;
		m_LookTarget = look;
		m_CurrentFollowCamera.transform.position = follow.position;
		m_CurrentLookTarget.transform.position = look.position;
		m_CurrentPhotoIndex = 0;
	}
	#endregion
}
