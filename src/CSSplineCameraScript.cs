/*
 * Moves this object along an assigned spline at m_Speed per second with easing, keeping it aimed
 * one unit above m_LookTarget and recording the speed it actually covers.
 */
using UnityEngine;

public class CSSplineCameraScript : MonoBehaviour {
	public Transform m_LookTarget;
	public UniSplineComponent m_Spline;
	public float m_Speed = 1;
	public float m_Curspeed;
	public float m_Position;
	public Ease.Easing m_Easing;
	public Vector3 m_Up = Vector3.up;
	private BaseSpline.SplineIterator m_Iter;
	
	// Use this for initialization
	void Awake () {
		// m_Spline must be assigned before Awake, since the iterator is built here once.
		m_Iter = m_Spline.Spline.GetIterator();
		m_Iter.SetTransform(m_Spline.transform);
	}
	
	// Update is called once per frame
	void Update () {
		m_Position += m_Speed * Time.deltaTime;
		m_Iter.SetOffset(Ease.EaseByType(m_Easing, 
		                                 0f,
		                                 m_Spline.Spline.Length,
		                                 m_Position / m_Spline.Spline.Length
		                                 ));
		Vector3 p;
		p=this.transform.position;
		this.transform.position = m_Iter.GetPosition();
		// Adding Vector3.up lifts the aim point one unit above the target's origin.
		Vector3 direction = m_LookTarget.position + Vector3.up - this.transform.position;
		direction.Normalize();
		this.transform.rotation = Quaternion.LookRotation(direction,m_Up);
		m_Curspeed=(this.transform.position-p).magnitude/Time.deltaTime;
	}
}
