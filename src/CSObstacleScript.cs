using UnityEngine;

/// <summary>
/// A thing on the track that the angel runs into. Gold adds m_goldCount to the run's gold, combo
/// and score through the HUD and is gone; while the magnet buff lasts, gold near the player flies
/// to her.
/// </summary>
public class CSObstacleScript : MonoBehaviour
{
	public enum OBSTACLE_TYPE
	{
		GOLD,
	};

	public OBSTACLE_TYPE m_type = OBSTACLE_TYPE.GOLD;
	public int m_goldCount = 1;
	public float m_MagnetRange = 8f;
	public float m_MagnetSpeed = 5f;

	protected Transform m_Player;
	protected CSBuffScript m_BuffScript;
	protected bool m_IsTaken;

	void Start()
	{
		GameObject player = GameObject.FindGameObjectWithTag("GamePlayer");
		if (player != null)
		{
			m_Player = player.transform;
			m_BuffScript = player.GetComponent<CSBuffScript>();
		}
	}

	void Update()
	{
		if (m_type != OBSTACLE_TYPE.GOLD || m_BuffScript == null)
		{
			return;
		}

		if (m_BuffScript.GetBuffRemainTime(CSBuffScript.BUFF_TYPE.MAGNET) > 0f && (m_Player.position - transform.position).magnitude < m_MagnetRange)
		{
			transform.position = Vector3.Lerp(transform.position, m_Player.position, Mathf.Clamp01(Time.deltaTime * m_MagnetSpeed));
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Taken once only, though the object goes at the end of the frame.
		if (m_IsTaken || other.gameObject.layer != LayerMask.NameToLayer("angel"))
		{
			return;
		}

		switch (m_type)
		{
		case OBSTACLE_TYPE.GOLD:
			m_IsTaken = true;
			CSHUDScript.AddGold(m_goldCount);
			Destroy(gameObject);
			break;
		}
	}
}
