/*
 * Animates one result figure from zero to its target through HOTween and redraws the label every
 * frame according to the record type. It pops a new-record badge when the figure meets the record
 * value, and when the badge animation ends it sends Shake to m_Root.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSResultRecordScript : MonoBehaviour {
	public enum RECORD_TYPE{
		TIME = 0,
		COMBO,
		SCORE,
		PHOTO,
		COIN,
	}
	
	public RECORD_TYPE			m_RecordType;
	public UISprite				m_NewRecordSprite;
	public GameObject			m_Root;
	public UILabel				m_ValueLabel;
	public float				m_BlendingTime = 2.0f;
	
	/// <summary>
	/// HOTween drives this property by the name given to Prop in StartTime, so renaming it stops
	/// the animation.
	/// </summary>
	public float CurrentTime{
		get{ return m_CurrentTime; }
		set{ m_CurrentTime = value; }
	}
	
	/// <summary>
	/// Tweened by name from StartValue, like CurrentTime.
	/// </summary>
	public int CurrentValue{
		get{ return m_CurrentValue; }
		set{ m_CurrentValue = value; }
	}
	
	protected float				m_CurrentTime;
	protected float				m_RecordTime;
	protected float				m_TargetTime;
	
	protected int				m_CurrentValue;
	protected int				m_TargetValue;
	protected int				m_RecordValue;
	
	protected Vector3			m_NewRecordSize;
	
	void Start()
	{
		if(m_NewRecordSprite)
		{
			m_NewRecordSprite.gameObject.SetActive(false);
			m_NewRecordSize = m_NewRecordSprite.transform.localScale;
		}
	}
	
	void Update ()
	{
		if(m_RecordType == RECORD_TYPE.TIME)
		{
			// Time compares the final target rather than the running value, so a faster time shows
			// the badge as soon as StartTime runs. Counts show it once the rising value passes the
			// record; with record 500 and target 800 it appears partway through.
			if(m_TargetTime <= m_RecordTime && !m_NewRecordSprite.gameObject.activeSelf)
			{
				ShowRecord(m_NewRecordSprite);
			}
			
			m_ValueLabel.text = CSCommonFunctionScript.TimeFtoS(m_CurrentTime);
		}
		else if(m_RecordType == RECORD_TYPE.COMBO || m_RecordType == RECORD_TYPE.SCORE)
		{
			if(m_CurrentValue >= m_RecordValue && !m_NewRecordSprite.gameObject.activeSelf)
			{
				ShowRecord(m_NewRecordSprite);
			}
			
			m_ValueLabel.text = m_CurrentValue.ToString();
		}
		else if(m_RecordType == RECORD_TYPE.PHOTO)
		{
			m_ValueLabel.text = CSSelectScript.m_SelectPhotoRank.ToString();
		}
		else if(m_RecordType == RECORD_TYPE.COIN)
		{
			m_ValueLabel.text = "$" + m_CurrentValue.ToString();
		}
	}
	
	void ShowRecord(UISprite sprite)
	{
		if(sprite == null)
		{
			return;
		}
		
		sprite.gameObject.SetActive(true);
		sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		// The badge starts transparent at ten times the scale captured in Start, then shrinks back
		// over 0.5 s while fading in.
		sprite.transform.localScale = m_NewRecordSize * 10;
		
		CSCommonFunctionScript.LocalScaleTo(sprite.transform, m_NewRecordSize, 0.5f, EaseType.EaseInQuad, NewRecordFinish);
		CSCommonFunctionScript.ColorTo(sprite, Color.white, 0.5f, EaseType.EaseOutQuad);
	}
	
	void NewRecordFinish()
	{
		if(m_Root != null)
		{
			m_Root.SendMessage("Shake", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void StartTime(float target, float record = float.NegativeInfinity)
	{
		m_CurrentTime = 0.0f;
		m_TargetTime = target;
		m_RecordTime = record;
		// Kills any earlier tween on this object so a restart does not leave two tweens driving
		// the same property; the new one waits 1 s, then runs for m_BlendingTime seconds.
		HOTween.Kill(this);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("CurrentTime", target);
		parms.Ease(EaseType.EaseOutSine);
		parms.Delay(1.0f);
		HOTween.To(this, m_BlendingTime, parms);
	}
	
	public void StartValue(int target, int record = 99999999)
	{
		m_CurrentValue = 0;
		m_TargetValue = target;
		m_RecordValue = record;
		HOTween.Kill(this);
		TweenParms parms = new TweenParms();
		parms.AutoKill(true);
		parms.Prop("CurrentValue", target);
		parms.Ease(EaseType.EaseOutSine);
		parms.Delay(1.0f);
		HOTween.To(this, m_BlendingTime, parms);
	}
}
