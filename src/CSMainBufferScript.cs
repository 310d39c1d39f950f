/*
 * At start, sizes the camera's render target to the screen with a 24-bit depth buffer and shows it
 * by binding it as a screen quad's main texture.
 */
using UnityEngine;

public class CSMainBufferScript : MonoBehaviour
{	
	public UITexture		m_MainBufferScreenQuad	= null;
	
	// Use this for initialization
	void Start()
	{
		if (null == camera.targetTexture)
		{
			return;
		}
		
		camera.targetTexture.width	= Screen.width;
		camera.targetTexture.height	= Screen.height;
		camera.targetTexture.depth	= 24;

		if (m_MainBufferScreenQuad)
		{
			NGUITools.SetActive(m_MainBufferScreenQuad.gameObject, false);
			m_MainBufferScreenQuad.material.SetTexture("_MainTex", camera.targetTexture);
			// HERE : In update, not working
			m_MainBufferScreenQuad.MarkAsChanged();
			NGUITools.SetActive(m_MainBufferScreenQuad.gameObject, true);
		}
	}
}
