using UnityEngine;

/// <summary>
/// A button's own offset from the rest position its menu moves it to, set in the inspector.
/// </summary>
public class CSResetPositionScript : MonoBehaviour {

	public Vector3 m_Offset = Vector3.zero;

	public Vector3 GetOffset()
	{
		return m_Offset;
	}
}
