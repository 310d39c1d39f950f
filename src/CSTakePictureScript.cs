/*
 * Captures this camera's render texture on request and shows the captured shots on a row of
 * planes. The on-screen button or TakePicture sets a flag, OnPostRender reads the texture after
 * rendering and stores it, and Update maps stored textures onto planes in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSTakePictureScript : MonoBehaviour {

	public GameObject[] m_Plane;
	protected bool m_IsTakePicture = false;
	protected List<Texture2D> m_TextureList = new List<Texture2D>( );
	
	// Use this for initialization
	void Awake () 
	{
		camera.targetTexture.width = Screen.width; 
		camera.targetTexture.height = Screen.height; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		int i = 0;
		foreach (var texture in m_TextureList)
		{
			// Textures beyond the plane count are ignored, and a null entry is skipped without
			// using up a plane.
			if (i >= m_Plane.Length)
			{
				return;
			}
			if (texture == null)
			{
				continue;
			}
			m_Plane[i].renderer.material.mainTexture = texture;
			++i;
		} // foreach
	}
	
	void OnGUI()
	{
		if ( GUI.Button (new Rect(CSCommonDefineScript.m_Screen10Percent.x, CSCommonDefineScript.m_Screen10Percent.y,100,100), "Take Picture" ) )
			m_IsTakePicture = true;
	}
	
	void OnPostRender()
	{
		if ( m_IsTakePicture )
		{
			Texture2D t = CSScreenShotScript.CaptureScreenFromRenderTexture( camera.targetTexture, null);
			if (t)
			{
				CSScreenShotDataInterface.Instance.StoreTexture(t);
				m_TextureList.Add(t);
			}
			m_IsTakePicture = false;
		}
	}
	
	public void TakePicture()
	{
		m_IsTakePicture = true;
	}
}
