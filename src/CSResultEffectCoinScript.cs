/*
 * Moves one coin sprite toward m_EndPoint along a curving path and hands it back through
 * RestoreCoin once it is within 10 units; PlayCoinToPool makes it visible and gives it a random
 * start heading.
 */
using UnityEngine;

public class CSResultEffectCoinScript : MonoBehaviour {

	public UISprite				m_Sprite;
	public float				m_Speed = 10.0f;
	
	public CSResultCoinScript	m_RecultCoinScript;
	
	protected Vector3			m_EndPoint;
	protected Vector3			m_MoveDir;
	
	void Start () {
		m_Sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}
	
	void Update () {
		Vector3 targetVector = m_EndPoint - m_Sprite.transform.localPosition;
		if(targetVector.magnitude <= 10)
		{
			m_RecultCoinScript.RestoreCoin(m_Sprite);
		}
		else
		{
			float alpha = Mathf.Clamp01(targetVector.magnitude);
			m_Sprite.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			targetVector.Normalize();
			
			// The heading turns toward the target by Time.deltaTime * 6 of the remaining angle,
			// about a tenth per frame at 60 fps, while the step is m_Speed units per frame
			// regardless of frame time.
			m_MoveDir = Vector3.Slerp(m_MoveDir, targetVector, Time.deltaTime * 6.0f);
			m_Sprite.transform.localPosition += (m_MoveDir * m_Speed);
		}
	}
	
	void PlayCoinToPool()
	{
		m_Sprite.color = Color.white;
		m_MoveDir = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), 0.0f);
		m_MoveDir.Normalize();
		m_Speed = 10.0f;
	}
	
}
