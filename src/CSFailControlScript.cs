/*
 * Runs the fail screen. Start drops the panel in from 500 units above with a two-second bounce,
 * finds the angel camera and angel model by tag, and shows the model. ShowAngel3DModel and
 * HideAngel3DModel switch the angel camera on and off, and move the tagged main light between that
 * camera and the main camera. OnDestroy hides the model only if the angel camera can still be
 * found.
 */
using UnityEngine;

public class CSFailControlScript : MonoBehaviour 
{
	public UISprite m_BG;
	public GameObject m_Panel;

	protected GameObject m_AngelView;
	protected CSAngelScript m_AngelScript;

	#region MonoBehaviour Functions
	void OnDestroy()
	{
		GameObject go = GameObject.FindGameObjectWithTag ("AngelViewCamera");
		if (go != null)
		{
			HideAngel3DModel();
		}
	}
	void Start () 
	{
		Time.timeScale = 1;
		m_BG.color = new Color(0, 0, 0, 1);
		m_Panel.transform.localPosition = new UnityEngine.Vector3(0, 500, 0);
		CSCommonFunctionScript.LocalMoveTo(m_Panel.transform, Vector3.zero, 2, Holoville.HOTween.EaseType.EaseOutBounce, null, 0);
		m_AngelView = GameObject.FindGameObjectWithTag ("AngelViewCamera");
		GameObject go = GameObject.FindGameObjectWithTag ("Angel");
		m_AngelScript = go.GetComponent<CSAngelScript>();
		ShowAngel3DModel();
	}
	
	void Update () 
	{
		// Time scale is forced back to 1 every frame while this screen exists.
		Time.timeScale = 1;
	}
	#endregion

	public void ShowAngel3DModel()
	{
        Holoville.HOTween.HOTween.Kill(m_AngelScript.transform.parent);
		m_AngelView.camera.enabled = true;
		
		GameObject lightObject = GameObject.FindGameObjectWithTag ("MainLight");
        lightObject.transform.parent = m_AngelView.transform;
        lightObject.transform.localPosition = Vector3.zero;
        lightObject.transform.localRotation = Quaternion.identity;
		
		Transform t = CSCommonFunctionScript.GetChildByEquals (m_AngelView.transform, "Dummy3");
		
		m_AngelScript.gameObject.SetActive (true);
		// The Dummy3 child's world position and rotation become the local pose of the angel's
		// parent.
		m_AngelScript.transform.parent.localPosition = t.position;
		m_AngelScript.transform.parent.localRotation = t.rotation;
	}
	
	public void HideAngel3DModel()
	{
		m_AngelView.camera.enabled = false;
        GameObject lightObject = GameObject.FindGameObjectWithTag("MainLight");
        if (lightObject != null)
        {
            lightObject.transform.parent = Camera.main.transform;
            lightObject.transform.localPosition = Vector3.zero;
            lightObject.transform.localRotation = Quaternion.identity;
        }
	}
}
