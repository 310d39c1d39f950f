/*
 * Resizes this camera's render texture to the screen and preallocates three RGB24 photo textures.
 * After a TakePicture request, each post-render copies the render target into the next free
 * texture. A successful capture is stored through the screenshot data interface and sent as a
 * "Capture" message to the capture panel's camera button. The request flag is static and shared,
 * and Reset rewinds the slot index so the textures are overwritten.
 */
using UnityEngine;

public class CSCameraShotScript : MonoBehaviour {

	#region "public variables"
	public UITexture	m_CameraShotScreenQuad;		// a screen quad for camera shot.
	#endregion

	#region "protected variables"
	/// <summary>
	/// Static, so one TakePicture call arms every instance of this class; whichever instance
	/// handles it first clears it.
	/// </summary>
	protected static bool m_IsTakePicture = false;
	protected int m_CurrentPhotoIndex = 0;				// current photo index.
	/// <summary>
	/// Sized from PHOTOARRAY (3); these textures are reused as capture buffers rather than
	/// allocated per shot.
	/// </summary>
	protected Texture2D[] m_SaveTextureArray = new Texture2D[PHOTOARRAY];		// save photos.
	#endregion

	#region "protected unitiy functions"
	// request photo amount.
	protected static int PHOTOARRAY = 3;
	
	private void Awake () {
		camera.targetTexture.width = Screen.width;
		camera.targetTexture.height = Screen.height;
		Debug.Log(string.Format("Camera shot: width={0} height={1}", camera.targetTexture.width, camera.targetTexture.height));
		
		// create photo texture.
		for(int i = 0; i < PHOTOARRAY; i++) {		
			m_SaveTextureArray[i] = new Texture2D(camera.targetTexture.width, camera.targetTexture.height, TextureFormat.RGB24, false, true);
		}

		// Force the target texture to be rendered.
		if(m_CameraShotScreenQuad) {
			NGUITools.SetActive(m_CameraShotScreenQuad.gameObject, false);
			// The quad shows the main camera's target texture, which is not necessarily this
			// camera's.
			m_CameraShotScreenQuad.material.SetTexture("_MainTex", Camera.main.targetTexture);
			m_CameraShotScreenQuad.MarkAsChanged();
			NGUITools.SetActive(m_CameraShotScreenQuad.gameObject, true);
		}

		m_CurrentPhotoIndex = 0;
	}
	
	private void OnPostRender () {
		// Once all three slots are filled, a pending request is neither served nor cleared until
		// Reset.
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
				// The index advances only when a texture came back; a failed capture still clears
				// the flag below, so that request is dropped.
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

	public void Reset() {
		m_CurrentPhotoIndex = 0;
		m_IsTakePicture = false;
	}
	#endregion
}
