/*
 * Bobs an object. BounceGo waits m_DelayTime, then moves it by m_JumpDir over m_BlendingTime, and
 * BounceBack moves it back by the same offset. Each ends by starting the other, so the cycle runs
 * indefinitely, with targets taken from the current position.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSUIBounceScript : MonoBehaviour 
{
	public Vector3 m_JumpDir = Vector3.up;
	public float m_DelayTime = 3f;
	public float m_BlendingTime = 1f;
	
	#region MonoBehaviour Functions
	void Start ()
	{
		BounceGo();
	}
	#endregion
	
	void BounceGo()
	{
		HOTween.Kill(transform);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("localPosition", transform.localPosition + m_JumpDir);
		parms.Ease(EaseType.EaseInOutSine);
		parms.Delay(m_DelayTime);
		parms.OnComplete(BounceBack);
		HOTween.To (transform, m_BlendingTime, parms);
	}
	
	void BounceBack()
	{
		HOTween.Kill(transform);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("localPosition", transform.localPosition - m_JumpDir);
		parms.Ease(EaseType.EaseInOutSine);
		parms.OnComplete(BounceGo);
		HOTween.To (transform, m_BlendingTime, parms);
	}
}
