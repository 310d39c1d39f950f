/*
 * When a layer-10 collider enters, sets the shared static entered flag once. In SLIDING play mode
 * it instead shows the fail HUD and leaves the flag unset.
 */
using UnityEngine;

public class CSSlidingLineScript : MonoBehaviour {

	#region "private functions"
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.layer == 10 && !CSGamePlayModule.m_EnterSlidingLine) {
			GameObject currentModule = CSModuleSystemInterface.Instance.CurrentModule();
			CSGamePlayModule module = currentModule.GetComponent<CSGamePlayModule>();
			if(module != null && module.PlayType == CSGamePlayModule.PLAY_TYPE.SLIDING) {
				CSHUDScript.EnableFail(true);
				return;
			}
			CSGamePlayModule.m_EnterSlidingLine = true;
		}
	}
	#endregion
}
