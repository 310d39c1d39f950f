using UnityEngine;

/// <summary>
/// Puts its obstacle prefab on the track where it stands. CSObstacleGroupScript counts the gold of
/// these prefabs in Awake, before they spawn.
/// </summary>
public class CSObstacleSpawnScript : MonoBehaviour
{
	public CSObstacleScript m_obstaclePrefab;

	void Start()
	{
		if (m_obstaclePrefab != null)
		{
			GameObject obstacle = Instantiate(m_obstaclePrefab.gameObject, transform.position, transform.rotation) as GameObject;
			obstacle.transform.parent = transform;
		}
	}
}
