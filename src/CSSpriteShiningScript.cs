/*
 * Flashes a sprite to a shining color. Shining saves the current color and switches to the shining
 * one. Update restores the saved color after m_DurationTime. With m_Loop set, it instead toggles
 * between the two colors every m_DurationTime seconds and never stops.
 */
using UnityEngine;

public class CSSpriteShiningScript : MonoBehaviour 
{
	public UISprite m_Sprite;
	public Color m_ShiningColor;
	public float m_DurationTime = 0.3f;
	public bool m_Loop = false;
	
	protected float m_DTime = 0f;
	protected bool m_IsShining = false;
	protected Color m_Color;
	
	protected Vector3 m_Scale;

	#region MonoBehaviour Functions 
	void Update () 
	{
		if (!m_IsShining) return;
		
		if (m_Loop)
		{
			if ((Time.time - m_DTime) >=  m_DurationTime)
			{
				if (m_Sprite.color == m_Color)
				{
					m_Sprite.color = m_ShiningColor;
				}
				else
				{
					m_Sprite.color = m_Color;
				}
				m_DTime = Time.time;
			}
		}
		else
		{
			if ((Time.time - m_DTime) >=  m_DurationTime)
			{
				m_Sprite.color = m_Color;
				m_IsShining = false;
			}
		}
	}
	#endregion
	
	public void Shining()
	{
		// A second call while shining is ignored, so the saved color is not overwritten with the
		// shining one.
		if (m_IsShining) return;
		
		m_DTime = Time.time;
		m_IsShining = true;
		m_Color = m_Sprite.color;
		m_Sprite.color = m_ShiningColor;
	}
}
