/*
 * Makes an object pulse. About a second after Start, it records the current scale. It then loops
 * forever between two tweens, each starting the other when it completes. One waits 3 seconds, then
 * bounces up to m_ScaleValue times that scale over 0.75 seconds; the other eases back over 1
 * second.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSUIBomBomScript : MonoBehaviour 
{
	public float m_ScaleValue = 1.1f;
	
	protected Vector3 m_Scale;
	
	protected float m_Timer;
	protected bool m_First = true;
	
	#region MonoBehaviour Functions
	void Start ()
	{
		m_Timer = Time.time;
	}
	void Update ()
	{
		if (m_First && (Time.time - m_Timer) > 1)
		{
			m_Scale = transform.localScale;
			Bombom();
			m_First = false;
		}
	}
	#endregion
	
	void Bombom()
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("localScale", m_Scale * m_ScaleValue);
		parms.Ease(EaseType.EaseOutBounce);
		parms.Delay(3);
		parms.OnComplete(BombomFinish);
		HOTween.To (transform, 0.75f, parms);
	}
	
	void Reset()
	{
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("localScale", m_Scale);
		parms.Ease(EaseType.EaseInOutSine);
		parms.OnComplete(ResetFinish);
		HOTween.To (transform, 1f, parms);
		
	}
	void BombomFinish()
	{
		Reset();
	}
	void ResetFinish()
	{
		Bombom();
	}
}
