/*
 * Slides a store panel in from 1500 units to the left and back out, destroying it once it has
 * left.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSBikiniStoreControlScript : MonoBehaviour {
	
	protected	GameObject				m_AngelView;
	
	protected	CSAngelScript			m_AngelScript;
	// Use this for initialization
	void				Start()
	{
		transform.localPosition = new Vector3 ( -1500.0f, 0.0f, 0.0f );
	}
	
	void				FadeIn ( )
	{
		transform.localPosition = new Vector3 ( -1500.0f, 0.0f, 0.0f );
	
		CSCommonFunctionScript.LocalMoveTo ( transform, Vector3.zero, 0.75f, EaseType.EaseInOutQuad ); 
	}
	
	void				FadeOut ( )
	{
		// FadeOutFinish destroys the whole GameObject, so this panel cannot be faded in again.
		CSCommonFunctionScript.LocalMoveTo ( transform, new Vector3 ( -1500, 0, 0 ), 0.5f, EaseType.EaseInBack, FadeOutFinish ); 
	}
	
	void				FadeOutFinish ( )
	{
		Destroy ( gameObject );
	}
}
