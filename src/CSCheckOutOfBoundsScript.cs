using UnityEngine;

/// <summary>
/// Ends the run when the player has left the track. The track ends lowest at the finish, so a
/// player m_FallHeight below the finish has fallen off: she fails, the camera watches her fall into
/// the water and the HUD fades to the fail screen.
/// </summary>
public class CSCheckOutOfBoundsScript : MonoBehaviour
{
	public float m_FallHeight = 10f;

	protected bool m_IsEnable;
	protected float m_FailHeight;
	protected CSSlidingScript m_SlidingScript;

	void Start()
	{
		m_SlidingScript = GetComponent<CSSlidingScript>();
	}

	void Update()
	{
		if (m_IsEnable && transform.position.y < m_FailHeight)
		{
			OutOfBounds();
		}
	}

	void OutOfBounds()
	{
		// Fail stops the run, which disables this check.
		m_SlidingScript.Fail();

		CSFollowCameraScript followCamera = Camera.main.GetComponent<CSFollowCameraScript>();
		if (followCamera)
		{
			followCamera.Mode = CSFollowCameraScript.MODE.FLYFAIL;
			followCamera.PlayFailWater();
		}

		CSHUDScript.EnableFail(true);
	}

	/// <summary>
	/// Without a finish in the level nothing tells where the track is, and the check stays off.
	/// </summary>
	public void Enable()
	{
		Transform endPoint = CSSlidePipeScript.GetEndPoint();
		m_IsEnable = endPoint != null;
		if (m_IsEnable)
		{
			m_FailHeight = endPoint.position.y - m_FallHeight;
		}
	}

	public void Disable()
	{
		m_IsEnable = false;
	}
}
