/*
 * Holds inspector-tunable distance and gyro sensitivity values with no behaviour.
 */
using UnityEngine;

public class CSCaptureGyroScript : MonoBehaviour {

	#region "public variables"
	public float m_Distance = 10.0f;
	public float m_GyroSensitive = 1.0f;
	#endregion
}
