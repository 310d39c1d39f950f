/*
 * Controls a paged tutorial popup. Start hides every page, and FadeIn scales the popup up from
 * zero. When that tween finishes, each page is activated and sent FirstUpdate so that it can copy
 * this object's anchor transforms. Each frame, the centered child's name selects which page
 * checkbox is ticked. FadeOut shrinks the popup, destroys it, sets the time scale back to 1 and
 * saves the tutorial state.
 */
using UnityEngine;

public class CSTutorialControlScript : MonoBehaviour {

	public Transform m_LeftAnchor;
	public Transform m_LeftTopAnchor;
	public Transform m_LeftBottomAnchor;
	public Transform m_RightAnchor;
	public Transform m_RightTopAnchor;
	public Transform m_RightBottomAnchor;
	
	public UICheckbox[]	m_PageCheckArray;
	public GameObject[] m_PageArray;
	
	public UICenterOnChild	m_CenterOnChild;

	protected int m_PageIndex = 0;
	protected bool m_IsFirst = true;

	// Use this for initialization
	void Start () {
		foreach(GameObject obj in m_PageArray)
		{
			obj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Ticks only the checkbox at m_PageIndex and clears all the others.
	/// </summary>
	void ChangeCheckBox() {
		for(int i = 0; i < m_PageCheckArray.Length; i++) {
			if(i == m_PageIndex) {
				m_PageCheckArray[i].isChecked = true;
			}else {
				m_PageCheckArray[i].isChecked = false;
			}
		}
	}

	// Update is called once per frame
	void Update () {

		// The digits are tested in order 1 to 4 against the whole name, so a name like "Page12"
		// selects index 0. A name with none of these digits leaves the index unchanged.
		if(m_CenterOnChild.centeredObject) {
			if(m_CenterOnChild.centeredObject.name.Contains("1")) {
				m_PageIndex = 0;
				ChangeCheckBox();
			} else if(m_CenterOnChild.centeredObject.name.Contains("2")) {
				m_PageIndex = 1;
				ChangeCheckBox();
			} else if(m_CenterOnChild.centeredObject.name.Contains("3")) {
				m_PageIndex = 2;
				ChangeCheckBox();
			}else if(m_CenterOnChild.centeredObject.name.Contains("4")) {
				m_PageIndex = 3;
				ChangeCheckBox();
			}	
		}
		
	}

	void LateUpdate () {

	}
	
	void FadeIn() {
		transform.localScale = Vector3.zero;
		CSCommonFunctionScript.LocalScaleTo(transform, Vector3.one, 0.75f, Holoville.HOTween.EaseType.EaseOutElastic, FadeInFinish, 0.0f, true);
	}
	
	/// <summary>
	/// Pages must be active before they receive FirstUpdate; DontRequireReceiver lets a page
	/// without a handler pass silently.
	/// </summary>
	void FadeInFinish() {
		foreach(GameObject obj in m_PageArray)
		{
			obj.SetActive(true);
			obj.SendMessage("FirstUpdate", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void FadeOut() {
		CSCommonFunctionScript.LocalScaleTo(transform, Vector3.zero, 0.75f, Holoville.HOTween.EaseType.EaseInCubic, FadeOutFinish, 0.0f, true);
	}
	
	/// <summary>
	/// Destroy is deferred, so the time-scale reset and the save below still run in this call.
	/// </summary>
	void FadeOutFinish() {
		GameObject.Destroy(gameObject);
		Time.timeScale = 1;
		CSSaveDataScript.SaveTutorial();
	}

}
