// Stand-in for NGUI 2: UITweener and TweenAlpha; runs over frames in Update and sends callWhenFinished to eventReceiver when done.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut }
	public enum Style { Once }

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
		bool finished = t >= 1f;
		Sample(finished ? 1f : t);
		if (!finished)
			return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	void Sample(float t)
	{
		if (method == Method.EaseInOut)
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
