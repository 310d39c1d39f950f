/*
 * Runs a full-screen fade overlay with NGUI TweenAlpha. The static entry points go through m_This,
 * which Start sets, so they work only after Start. CallFadeIn enables the mask button, shows the
 * overlay and tweens its alpha from 0 to 1; FadeInFinish then fires the callbacks, unloads unused
 * assets and forces a collection. CallFadeOut waits 0.5 seconds, then tweens the alpha from 1 to 0
 * over a fixed second. FadeOutFinish fires the callbacks, stops the radial blur, disables the mask
 * and hides the overlay.
 */
using UnityEngine;
using System;
using System.Collections;

public class CSFadeUIScript : MonoBehaviour
{
	public enum  FADE_TYPE
	{
			FADE_NONE = 0,	//沒有效果
			FADE_OUT,		//淡出
			FADE_IN,		//淡入
	};
	
	public event System.Action m_FadeOutDelegate;
	public event System.Action m_FadeInDelegate;
	
	static protected UIButton s_MaskButton;
	static protected GameObject s_ThisGO;
	static public GameObject Instance
	{
		get
		{
			return m_This.gameObject;
		}
	}
	
	static protected CSFadeUIScript m_This;
	static protected FADE_TYPE m_FadeType;

	static public FADE_TYPE FadeType
	{
		get
		{
			return m_FadeType;
		}
	}

	public void	DestoryFadeIn(System.Action act)
	{
		if (act != null)
			m_FadeInDelegate -= act;
	}

	public void	DestoryFadeOut(System.Action act)
	{
		if (act != null)
			m_FadeOutDelegate -= act;
	}
	
	// Use this for initialization
	void Awake()
	{
		foreach( Transform childTransform in transform) // iterate children
		{
			// Each pass overwrites the field, so it ends up holding the last child's UIButton, or
			// null if that child has none.
			s_MaskButton = childTransform.GetComponent<UIButton>();
		}
	}
	
	void Start()
	{
		m_This = this;
		s_ThisGO = this.gameObject;
	}

	protected void FadeOut(Action act, float time)
	{		
		TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
		;
		ta.method = UITweener.Method.EaseInOut;
		ta.style = UITweener.Style.Once;
		ta.ignoreTimeScale = true;
		ta.delay = 0;
		ta.duration = 1;
		ta.steeperCurves = true;
		ta.eventReceiver = gameObject;
		// TweenAlpha calls this method by name on eventReceiver, so renaming FadeOutFinish breaks
		// the callback without any compile error.
		ta.callWhenFinished = "FadeOutFinish";
		ta.from = 1;
		ta.to = 0;
		
		// Callbacks are never removed after they fire. A callback added here runs on every later
		// fade-out until DestroyFadeOutAction removes it.
		if (act != null)
			m_FadeOutDelegate += act;

		m_FadeType = FADE_TYPE.FADE_OUT;
	}
	
	protected void FadeIn(Action act, float time)
	{
		s_MaskButton.isEnabled = true;
		s_ThisGO.SetActive(true);
		
		TweenAlpha ta = gameObject.AddComponent<TweenAlpha>();
		;
		ta.method = UITweener.Method.EaseInOut;
		ta.style = UITweener.Style.Once;
		ta.ignoreTimeScale = true;
		ta.delay = 0;
		ta.duration = time;
		ta.steeperCurves = true;
		ta.eventReceiver = gameObject;
		ta.callWhenFinished = "FadeInFinish";
		ta.from = 0;
		ta.to = 1;
		
		if (act != null)
			m_FadeInDelegate += act;

		m_FadeType = FADE_TYPE.FADE_IN;
	}

	static public void DestroyFadeOutAction(Action act)
	{
		m_This.DestoryFadeOut(act);
	}

	static public void DestoryFadeInAction(System.Action act)
	{
		m_This.DestoryFadeIn(act);
	}

	static public void CallFadeOut(Action act, float time=0.5f)
	{
		m_This.StartCoroutine(m_This.CallFadeOut_(act, time));
	}
	
	IEnumerator CallFadeOut_(System.Action act, float time)
	{
		yield return new WaitForSeconds(0.5f);

		FadeOut(act, time);
	}

	static public void CallFadeIn(Action act, float time=1.0f)
	{
		m_This.FadeIn(act, time);
	}
	
	protected void FadeOutFinish(TweenAlpha ta)
	{
		if (ta != null)
			Destroy(ta);
		
		if (m_FadeOutDelegate != null)
			m_FadeOutDelegate();
		
		m_FadeType = FADE_TYPE.FADE_NONE;
		
		CSPostProcessScript.StopRadialBlur();
		
		s_MaskButton.isEnabled = false;
		s_ThisGO.SetActive(false);
	}
	
	protected void FadeInFinish(TweenAlpha ta)
	{
		if (ta != null)
			Destroy(ta);
		
		if (m_FadeInDelegate != null)
			m_FadeInDelegate();
		
		m_FadeType = FADE_TYPE.FADE_NONE;
		
		Resources.UnloadUnusedAssets();
		
		System.GC.Collect();
	}
}
