using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Tween and lookup helpers shared by the panels. Each tween runs on HOTween: callback runs when
/// it completes, delay holds its start, and ignoreTimeScale keeps it running while Time.timeScale
/// is 0.
/// </summary>
public class CSCommonFunctionScript {

	private static void TweenTo(object target, string property, object value, float time, EaseType ease,
		TweenDelegate.TweenCallback callback, float delay, bool ignoreTimeScale)
	{
		TweenParms parms = new TweenParms();
		parms.Prop(property, value).Ease(ease).Delay(delay).AutoKill(true);
		if (callback != null)
			parms.OnComplete(callback);
		if (ignoreTimeScale)
			parms.UpdateType(UpdateType.TimeScaleIndependentUpdate);

		HOTween.To(target, time, parms);
	}

	public static void LocalMoveTo(Transform target, Vector3 position, float time, EaseType ease,
		TweenDelegate.TweenCallback callback = null, float delay = 0f)
	{
		TweenTo(target, "localPosition", position, time, ease, callback, delay, false);
	}

	public static void LocalScaleTo(Transform target, Vector3 scale, float time, EaseType ease,
		TweenDelegate.TweenCallback callback = null, float delay = 0f, bool ignoreTimeScale = false)
	{
		TweenTo(target, "localScale", scale, time, ease, callback, delay, ignoreTimeScale);
	}

	/// <summary>
	/// The scale the transform has now is its normal size: it starts at 1/ratio of it and grows
	/// back over time.
	/// </summary>
	public static void ScaleUpToNormal(Transform target, float time, float ratio, EaseType ease,
		TweenDelegate.TweenCallback callback)
	{
		Vector3 normal = target.localScale;
		target.localScale = normal / ratio;
		TweenTo(target, "localScale", normal, time, ease, callback, 0f, false);
	}

	public static void ColorTo(UIWidget target, Color color, float time, EaseType ease,
		TweenDelegate.TweenCallback callback = null, float delay = 0f, bool ignoreTimeScale = false)
	{
		TweenTo(target, "color", color, time, ease, callback, delay, ignoreTimeScale);
	}

	/// <summary>
	/// Tweens the label's text colour and its outline/shadow colour together.
	/// </summary>
	public static void FontColorTo(UILabel target, Color color, Color effectColor, float time, EaseType ease,
		TweenDelegate.TweenCallback callback = null, float delay = 0f)
	{
		TweenParms parms = new TweenParms();
		parms.Prop("color", color).Prop("effectColor", effectColor).Ease(ease).Delay(delay).AutoKill(true);
		if (callback != null)
			parms.OnComplete(callback);

		HOTween.To(target, time, parms);
	}

	/// <summary>
	/// Tweens a float member of target ("alpha" of a UIPanel, "fillAmount" of a sprite) to 1.
	/// </summary>
	public static void BlendingToOne(object target, string property, float time, EaseType ease,
		TweenDelegate.TweenCallback callback = null, float delay = 0f)
	{
		TweenTo(target, property, 1f, time, ease, callback, delay, false);
	}

	public static void BlendingToZero(object target, string property, float time, EaseType ease,
		TweenDelegate.TweenCallback callback = null, float delay = 0f)
	{
		TweenTo(target, property, 0f, time, ease, callback, delay, false);
	}

	/// <summary>
	/// The first descendant, depth first, whose name is name; null if there is none.
	/// </summary>
	public static Transform GetChildByEquals(Transform root, string name)
	{
		foreach (Transform child in root)
		{
			if (child.name == name)
				return child;

			Transform found = GetChildByEquals(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// The first descendant, depth first, whose name contains part; null if there is none.
	/// </summary>
	public static Transform GetChildByContains(Transform root, string part)
	{
		foreach (Transform child in root)
		{
			if (child.name.Contains(part))
				return child;

			Transform found = GetChildByContains(child, part);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// The nearest ancestor named name; null if there is none.
	/// </summary>
	public static Transform GetParentByEquals(Transform child, string name)
	{
		for (Transform parent = child.parent; parent != null; parent = parent.parent)
		{
			if (parent.name == name)
				return parent;
		}
		return null;
	}

	/// <summary>
	/// Milliseconds as minutes:seconds.hundredths, e.g. 83450 gives "01:23.45".
	/// </summary>
	public static string TimeFtoS(float ms)
	{
		int hundredths = (int)(ms / 10f);
		return string.Format("{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}
}
