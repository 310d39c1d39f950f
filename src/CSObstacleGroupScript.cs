/*
 * Once, in Awake, counts the gold obstacles on this object's spawn points and those of its active
 * children: m_amountGold counts spawns whose prefab is GOLD and m_totalGold sums their gold
 * counts, so prefabs of 5, 5 and 10 give 3 and 20.
 */
using UnityEngine;

public class CSObstacleGroupScript : MonoBehaviour
{
	int m_totalGold;
	int	m_amountGold;

	public int totalGold
	{
		get { return m_totalGold; }
	}

	public int amountGold
	{
		get { return m_amountGold; }
	}
	
	void Awake()
	{
		CSObstacleSpawnScript[] obstacleSpawns = GetComponentsInChildren< CSObstacleSpawnScript >();
		foreach( var obstacleSpawn in obstacleSpawns )
		{
			if( obstacleSpawn.m_obstaclePrefab != null )
			{
				CSObstacleScript.OBSTACLE_TYPE type = obstacleSpawn.m_obstaclePrefab.m_type;
				switch( type )
				{
				case CSObstacleScript.OBSTACLE_TYPE.GOLD:
					m_totalGold += obstacleSpawn.m_obstaclePrefab.m_goldCount;
					m_amountGold++;
					break;
				default:
					break;
				}
			}
		}
	}
}
