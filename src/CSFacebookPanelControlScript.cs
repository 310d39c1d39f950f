/*
 * Slides a panel in from x = -1500 to the origin on FadeIn, and back out on FadeOut, then destroys
 * it. Both methods are private, so other code reaches them by name, as with SendMessage.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSFacebookPanelControlScript : MonoBehaviour 
{
	#region MonoBehaviour Functions
	void Start () 
	{
		transform.localPosition = new Vector3(-1500, 0, 0);
	}
	#endregion

	#region Main Functions
	void FadeIn()
	{
		transform.localPosition = new Vector3(-1500, 0, 0);
		
		CSCommonFunctionScript.LocalMoveTo(transform, Vector3.zero, 0.75f, EaseType.EaseInOutQuad, null, 0);
	}
	
	void FadeOut()
	{
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(-1500, 0, 0), 0.5f, 
			EaseType.EaseInBack, FadeOutFinish, 0);
	}

	void FadeOutFinish()
	{
		GameObject.Destroy(gameObject);
	}
	#endregion

}
