using UnityEngine;

/// <summary>
/// The shutter button ("CameraButton") of the capture panel: a click asks the shot camera for a
/// photo, which comes back with the Capture message. Also reads a render texture into a photo.
/// </summary>
public class CSScreenShotScript : MonoBehaviour
{
	/// <summary>
	/// Shows the last photo taken, when set.
	/// </summary>
	public UITexture m_LastPhoto;

	void OnClick()
	{
		CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
		CSCameraShotScript.TakePicture();
	}

	void Capture(Texture2D photo)
	{
		if (m_LastPhoto)
		{
			m_LastPhoto.mainTexture = photo;
		}
	}

	/// <summary>
	/// Copies the render texture into the given texture, or into a new one when it is null.
	/// </summary>
	public static Texture2D CaptureScreenFromRenderTexture(RenderTexture renderTexture, Texture2D texture)
	{
		if (renderTexture == null)
		{
			return null;
		}
		if (texture == null)
		{
			texture = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);
		}

		RenderTexture active = RenderTexture.active;
		RenderTexture.active = renderTexture;
		texture.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
		texture.Apply();
		RenderTexture.active = active;
		return texture;
	}
}
