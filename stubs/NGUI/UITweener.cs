// Stand-in for NGUI 2: UITweener and TweenAlpha; runs over frames in Update and sends callWhenFinished to eventReceiver when done.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public bool steeperCurves;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float m_Time;

	protected void Update()
	{
		m_Time += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (m_Time < delay)
			return;
		float t = duration > 0f ? (m_Time - delay) / duration : 1f;
		if (style == Style.Loop) t -= Mathf.Floor(t);
		else if (style == Style.PingPong) { t = Mathf.Repeat(t, 2f); if (t > 1f) t = 2f - t; }
		bool finished = style == Style.Once && t >= 1f;
		Sample(finished ? 1f : t);
		if (!finished)
			return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	void Sample(float t)
	{
		float half = Mathf.PI * 0.5f;
		if (method == Method.EaseIn) { t = 1f - Mathf.Sin(half * (1f - t)); if (steeperCurves) t *= t; }
		else if (method == Method.EaseOut) { t = Mathf.Sin(half * t); if (steeperCurves) t = 1f - (1f - t) * (1f - t); }
		else if (method == Method.EaseInOut)
		{
			t -= Mathf.Sin(t * 2f * Mathf.PI) / (2f * Mathf.PI);
			if (steeperCurves) { float s = t * 2f - 1f, u = 1f - Mathf.Abs(s); t = Mathf.Sign(s) * (1f - u * u) * 0.5f + 0.5f; }
		}
		OnUpdate(t);
	}

	protected abstract void OnUpdate(float factor);
}

/// <summary>Moves the alpha of the UIPanel on its object, else of the first widget at or below it.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float a = from + (to - from) * factor;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) { panel.alpha = a; return; }
		UIWidget widget = GetComponentInChildren<UIWidget>();
		if (widget != null) widget.alpha = a;
	}
}
