using UnityEngine;


public class CSRadialBlurScript : MonoBehaviour {

	#region "public variables"
	public UITexture m_RadialBlurScreenQuad;		// a screen quad for radial blur.
	#endregion

	#region "public functions"
	private void Start () {
		if(m_RadialBlurScreenQuad) {
			// Force the target texture to be rendered.
			NGUITools.SetActive(m_RadialBlurScreenQuad.gameObject, false);
			// Binds the main camera's render target as this quad's texture; the quad is hidden
			// first and shown after MarkAsChanged so NGUI rebuilds it with the new texture.
			m_RadialBlurScreenQuad.material.SetTexture("_MainTex", Camera.main.targetTexture);
			m_RadialBlurScreenQuad.MarkAsChanged();
			NGUITools.SetActive(m_RadialBlurScreenQuad.gameObject, true);
		}
	}
	#endregion

	#region "private functions"
	#endregion
}
