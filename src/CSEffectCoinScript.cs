/*
 * Flies a pooled coin sprite from a start point toward an end point. PlayCoinToPool gives it a
 * random starting heading. Each frame, Update turns that heading toward the target and steps
 * m_Speed units along it.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSEffectCoinScript : MonoBehaviour 
{
	public UISprite m_Sprite;
	public CSEffectPanelContorlScript m_EffectPanelContorlScript;
	
	public float m_Speed = 10f;
	
	protected Vector3 m_EndPoint;
	protected Vector3 m_MoveDir;
	
#region MonoBehaviour Functions
	void Update () 
	{
		Vector3 d = m_EndPoint - m_Sprite.transform.localPosition;
		// Within 10 units counts as arrived. RestoreCoin deactivates this object, which stops
		// further Updates.
		if (d.magnitude <= 10)
		{
			m_EffectPanelContorlScript.RestoreCoin(m_Sprite);
		}
		else 
		{
			d.Normalize();
			m_MoveDir = Vector3.Slerp(m_MoveDir, d, Time.deltaTime * m_Speed * 0.6f);
			m_Sprite.transform.localPosition += m_MoveDir * m_Speed;
		}
	}
#endregion
	
	public void PlayCoinToPool (Vector3 start, Vector3 end)
	{
		m_Sprite.color = Color.white;
		m_Sprite.transform.localPosition = start;
		m_EndPoint = end;
		m_MoveDir = new Vector3 (Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0);
		m_MoveDir.Normalize();
	}
}
