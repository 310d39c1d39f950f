/*
 * Slides this panel in from x = -1500 to the origin over 0.75 s, slides it back out over 0.5 s and
 * then destroys it. Start places it off screen so it is not visible before FadeIn runs.
 */
using UnityEngine;

public class CSTaskControlScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3(-1500,0,0);
	}

	void FadeIn() {
		transform.localPosition = new Vector3(-1500,0,0);
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0,0,0), 0.75f, Holoville.HOTween.EaseType.EaseOutQuad);
	}
	
	void FadeOut() {
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(-1500,0,0), 0.50f, Holoville.HOTween.EaseType.EaseInCubic, FadeOutFinish);
	}
	
	void FadeOutFinish() {
		GameObject.Destroy(gameObject);
	}
}
