using UnityEngine;

/// <summary>
/// The drag orbit of the follow camera in photo mode: a finger drag turns the camera around the
/// look target at the distance it had when the shot began.
/// </summary>
public class CSCaptureHandleScript : MonoBehaviour
{
	/// <summary>
	/// Degrees of turn per pixel of drag, and the limits of the up and down tilt.
	/// </summary>
	public float m_DragSpeed = 0.3f;
	public float m_MinPitch = -10f;
	public float m_MaxPitch = 60f;

	protected Transform m_LookTarget;
	protected float m_Yaw;
	protected float m_Pitch;
	protected float m_Distance;

	void OnEnable()
	{
		FingerGestures.OnDragMove += OnFingerGesturesDragMove;
	}

	void OnDisable()
	{
		FingerGestures.OnDragMove -= OnFingerGesturesDragMove;
	}

	public void Initial(Transform look)
	{
		m_LookTarget = look;
		Vector3 offset = transform.position - look.position;
		m_Distance = offset.magnitude;
		if (m_Distance > 0f)
		{
			Vector3 angles = Quaternion.LookRotation(-offset).eulerAngles;
			m_Yaw = angles.y;
			// Euler angles come as 0..360; a tilt up reads as 350, which is -10.
			m_Pitch = Mathf.Clamp(angles.x > 180f ? angles.x - 360f : angles.x, m_MinPitch, m_MaxPitch);
		}
	}

	public void Apply()
	{
		if (m_LookTarget == null)
		{
			return;
		}
		transform.position = m_LookTarget.position - Quaternion.Euler(m_Pitch, m_Yaw, 0f) * Vector3.forward * m_Distance;
		transform.LookAt(m_LookTarget.position);
	}

	void OnFingerGesturesDragMove(Vector2 fingerPos, Vector2 delta)
	{
		m_Yaw += delta.x * m_DragSpeed;
		m_Pitch = Mathf.Clamp(m_Pitch - delta.y * m_DragSpeed, m_MinPitch, m_MaxPitch);
	}
}
