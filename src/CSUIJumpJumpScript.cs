/*
 * Plays a single tween at Start that moves the object by m_JumpDir, scales it by m_Scalefactor, or
 * both. The tween waits m_DelayTime and then runs over m_Time. With m_Loop set, it repeats as a
 * yoyo m_LoopCount times, where -1 means without end.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSUIJumpJumpScript : MonoBehaviour 
{
	public Vector3 m_JumpDir = Vector3.up;
	public float m_Scalefactor = 1.0f;
	
	public bool m_IsOffset = true;
	public bool m_IsScale = false;
	
	public bool m_Loop = false;
	public int m_LoopCount = -1;
	
	public float m_Time = 0.5f;
	public float m_DelayTime = 0f;
	
	#region MonoBehaviour Functions
	// Use this for initialization
	void Start () 
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		if (m_IsOffset)
		{
			parms.Prop("localPosition", m_JumpDir + transform.localPosition);
		}
		if (m_IsScale)
		{
			parms.Prop("localScale", transform.localScale * m_Scalefactor);
		}
		if (m_Loop)
		{
			parms.Loops(m_LoopCount, LoopType.Yoyo);
		}
		parms.Delay(m_DelayTime);
		parms.Ease(EaseType.EaseOutSine);
		HOTween.To (transform, m_Time, parms);
	}
	#endregion
}
