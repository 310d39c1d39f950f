using UnityEngine;

public class CSUIRollScript : MonoBehaviour 
{
	public enum ROLL_TYPE
	{
		CLOCKWISE = 0,
		COUNTERCLOCKWISE,
	}
	
	public ROLL_TYPE m_RollType;
	public float m_Angle;
	
	public int m_LoopCount = -1;
	
	public float m_Time = 0.5f;
	public float m_DelayTime = 0f;
	
#region MonoBehaviour Functions
	void Start () 
	{
		m_Angle = 0;
	}
	
	void Update () 
	{
		// Spins at a fixed 180 degrees a second, clockwise (a falling z angle) or counterclockwise.
		m_Angle += Time.deltaTime * (m_RollType == ROLL_TYPE.CLOCKWISE ? -180 : 180);
		
		transform.localRotation = Quaternion.Euler (0, 0, m_Angle);
	}
#endregion
}
