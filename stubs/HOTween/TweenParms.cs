// Stand-in for HOTween v1: TweenParms, EaseType, LoopType, UpdateType and TweenDelegate, with the easing functions.
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween.Plugins
{
	// Three files import this namespace and use none of its plug-ins; a namespace exists for another
	// assembly only through a type in it.
	public static class PlugNone {}
}

namespace Holoville.HOTween
{
	/// <summary>
	/// Only part of HOTween's ease list exists here; the library also has types such as
	/// EaseOutCubic and EaseInOutBack, which this stub cannot name.
	/// </summary>
	public enum EaseType { Linear, EaseInSine, EaseOutSine, EaseInOutSine, EaseInQuad, EaseOutQuad, EaseInOutQuad, EaseInCubic, EaseOutQuart, EaseInOutCirc, EaseInBack, EaseOutBack, EaseOutElastic, EaseOutBounce }

	public enum LoopType { Restart, Yoyo, Incremental, YoyoInverse }

	/// <summary>
	/// This stub has only Update and TimeScaleIndependentUpdate, and HOTween's runner steps both in
	/// Update. HOTween also offers LateUpdate and FixedUpdate.
	/// </summary>
	public enum UpdateType { Update, TimeScaleIndependentUpdate }

	/// <summary>Settings of one tween, chained: the members to move, easing, delay, loops and the completion call.</summary>
	public class TweenParms
	{
		internal class PropData { public string m_Name; public object m_Value; public bool m_IsRelative; }

		internal List<PropData> m_Props = new List<PropData>();
		internal EaseType m_Ease = EaseType.EaseOutQuad;
		internal float m_Delay;
		internal int m_Loops = 1;
		internal LoopType m_LoopType = LoopType.Restart;
		internal bool m_AutoKill = true;
		internal Holoville.HOTween.UpdateType m_UpdateType = Holoville.HOTween.UpdateType.Update;
		internal TweenDelegate.TweenCallback m_OnComplete;

		internal TweenParms Clone() { TweenParms p = (TweenParms)MemberwiseClone(); p.m_Props = new List<PropData>(m_Props); return p; }

		public TweenParms Prop(string name, object value) { return Prop(name, value, false); }
		public TweenParms Prop(string name, object value, bool isRelative) { m_Props.Add(new PropData { m_Name = name, m_Value = value, m_IsRelative = isRelative }); return this; }
		public TweenParms Ease(EaseType ease) { m_Ease = ease; return this; }
		public TweenParms Delay(float delay) { m_Delay = delay; return this; }
		public TweenParms Loops(int loops, LoopType loopType) { m_Loops = loops; m_LoopType = loopType; return this; }
		public TweenParms AutoKill(bool autoKill) { m_AutoKill = autoKill; return this; }
		public TweenParms UpdateType(Holoville.HOTween.UpdateType updateType) { m_UpdateType = updateType; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { m_OnComplete = callback; return this; }

		public TweenParms OnComplete(GameObject target, string methodName, object value, SendMessageOptions options)
		{
			m_OnComplete = () => { if (target != null) target.SendMessage(methodName, value, options); };
			return this;
		}

		/// <summary>Eased progress for t in 0..1.</summary>
		internal static float Evaluate(EaseType ease, float t)
		{
			const float s = 1.70158f, hp = Mathf.PI * 0.5f;
			switch (ease)
			{
			case EaseType.EaseInSine: return 1f - Mathf.Cos(t * hp);
			case EaseType.EaseOutSine: return Mathf.Sin(t * hp);
			case EaseType.EaseInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
			case EaseType.EaseInQuad: return t * t;
			case EaseType.EaseOutQuad: return t * (2f - t);
			case EaseType.EaseInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
			case EaseType.EaseInCubic: return t * t * t;
			case EaseType.EaseOutQuart: { float u = 1f - t; return 1f - u * u * u * u; }
			case EaseType.EaseInOutCirc: return t < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * t * t)) * 0.5f : (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f) * 0.5f;
			case EaseType.EaseInBack: return t * t * ((s + 1f) * t - s);
			case EaseType.EaseOutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
			case EaseType.EaseOutElastic: return t <= 0f ? 0f : t >= 1f ? 1f : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * (2f * Mathf.PI) / 0.3f) + 1f;
			case EaseType.EaseOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
			default: return t;
			}
		}
	}
}
