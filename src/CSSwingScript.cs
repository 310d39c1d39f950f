/*
 * Swings this object about z between -m_Angle and +m_Angle. Start tweens the Angel property back
 * and forth without end, taking m_Time per swing. Update applies that angle as the local rotation
 * each frame.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSSwingScript : MonoBehaviour 
{
	public float m_Angle;
	public float m_Time;
	
	protected float m_CurrentAngle;
	
#region Property Functions
	public float Angel
	{
		get
		{
			return m_CurrentAngle;
		}
		set
		{
			m_CurrentAngle = value;
		}
	}
#endregion

#region MonoBehaviour Functions   
	void Start () 
	{
		m_CurrentAngle = -m_Angle;
		// Killing first removes any tween already on this component, so two tweens never drive
		// Angel at once.
		HOTween.Kill(this);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("Angel", m_Angle);
		parms.Ease(EaseType.EaseInOutSine);
		parms.Loops(-1, LoopType.Yoyo);
		HOTween.To (this, m_Time, parms);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.localRotation = Quaternion.Euler(0, 0, Angel);
	}
	
	void FirstFinish()
	{
		m_Angle = -m_Angle;
		HOTween.Kill(this);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("Angel", m_Angle);
		parms.Ease(EaseType.EaseOutQuad);
		parms.OnComplete(FirstFinish);
		HOTween.To (this, m_Time * 2, parms);
	}
#endregion
}
