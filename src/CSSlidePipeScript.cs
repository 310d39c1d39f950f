/*
 * Prepares a sliding pipe segment when it starts. It swaps two named placeholder materials for the
 * assigned one, clears the chain links, puts the pipe on layer 16, adds a mesh collider when none
 * exists, and finds or creates its left attachment dummy. A static field records the end-point
 * pipe.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("SlidingAngel/CSSlidePipeScript")]
public class CSSlidePipeScript : MonoBehaviour
{
	#region Variables
	public Material				m_material;

	public CSPipeDummyScript	m_leftDummy;
	public CSPipeDummyScript	m_rightDummy;

	public CSPipeDummyScript	m_prevLink;
	public CSSlidePipeScript	m_nextLink;
	public CSSlidePipeScript	m_nextRightLink;
	#endregion
	
	#region Static Types
	public enum DUMMY_TYPE
	{
		LEFT,
		RIGHT,
	};
	#endregion

	#region Static Methods
	/// <summary>
	/// Set in Awake by a pipe whose name contains ENDpoint_door and that has a finish-line child;
	/// only that same pipe clears it in OnDestroy.
	/// </summary>
	static CSSlidePipeScript			s_endPoint = null;

	static bool IsEditor()
	{
		return Application.isEditor;
	}

	public static Transform GetEndPoint()
	{
		if (s_endPoint)
		{
			return s_endPoint.transform;
		}
		return null;
	}
	#endregion

	#region Interface
	void Awake()
	{
		// Take the endpoint pipe car destination
		if (name.Contains("ENDpoint_door") && GetComponentInChildren<CSFinishLineScript>())
		{
			s_endPoint = this;
		}
	}
	
	
	// Use this for initialization
	void Start()
	{
		// sanity check
		if (m_material)
		{
			Renderer[] rens = GetComponentsInChildren<Renderer>();
			foreach (Renderer ren in rens)
			{
				// Only a differing shared material with one of the two listed names is replaced;
				// others stay.
				if (ren.sharedMaterial && ren.sharedMaterial != m_material)
				{
					if (ren.sharedMaterial.name == "NEW_SILDPIPEMat" ||
						ren.sharedMaterial.name == "NEW_SILDPIPE_rowMat")
					{
						ren.sharedMaterial = m_material;
					}
				}
			}
		}

		// Reset on every Start, so any links assigned before Start are discarded.
		m_prevLink = null;
		m_nextLink = null;
		m_nextRightLink = null;

		gameObject.layer = 16;

		// Add collider if does not have
		if (GetComponentInChildren<MeshCollider>() == null)
		{
			MeshFilter meshFilter = GetComponentInChildren<MeshFilter>();
			if (meshFilter)
			{
				meshFilter.gameObject.AddComponent<MeshCollider>();
				meshFilter.gameObject.layer = 16;
			}
		}

		// Always build a dummy as the default
		m_leftDummy = GetDummy(DUMMY_TYPE.LEFT);
		// Only the left dummy is created when missing, 30 units back on local z; the right one may
		// stay null.
		if (m_leftDummy == null)
		{
			var go = new GameObject(GetDummyName(DUMMY_TYPE.LEFT));
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
			m_leftDummy = go.AddComponent<CSPipeDummyScript>();
			m_leftDummy.m_pipe = this;
		}

		// Used to be built but now it doesn't always
		m_rightDummy = GetDummy(DUMMY_TYPE.RIGHT);
	}
	
	
	// Update is called once per frame
	void Update()
	{
	}

	void OnDestroy()
	{
		if (s_endPoint == this)
		{
			s_endPoint = null;
		}
	}
	#endregion

	#region Private Methods
	public CSPipeDummyScript GetDummy(DUMMY_TYPE linkDummy)
	{
		Transform t = FindChild(transform, GetDummyName(linkDummy));
		return (t ? t.GetComponent<CSPipeDummyScript>() : null);
	}

	static CSSlidePipeScript GetTailPipe(CSSlidePipeScript pipe)
	{
		// Follows m_nextLink to the last pipe; null input returns null.
		while (pipe && pipe.m_nextLink)
		{
			pipe = pipe.m_nextLink;
		}
		return pipe;
	}

	static string GetDummyName(DUMMY_TYPE linkDummy)
	{
		switch (linkDummy)
		{
		case DUMMY_TYPE.LEFT:  return "dummy_left";
		case DUMMY_TYPE.RIGHT: return "dummy_right";
		}
		return null;
	}

	/// <summary>
	/// Depth-first: each child is compared before its subtree is searched, and the root itself is
	/// never compared.
	/// </summary>
	static Transform FindChild(Transform tr, string name)
	{
		if (name == null)
		{
			return null;
		}

		foreach(Transform child in tr)
		{
			if (child.name == name)
			{
				return child;
			}

			Transform found = FindChild(child, name);
			if (found != null)
			{
				return found;
			}
		}

		return null;
	}
	#endregion
}
