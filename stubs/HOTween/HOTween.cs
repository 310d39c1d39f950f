// Stand-in for HOTween v1: HOTween.To, Kill, IsLinkedTo and Tweener, driven each frame by a hidden GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>One tween: moves the named fields or properties of its target from their values when it starts.</summary>
	public class Tweener
	{
		class Member { public Action<object> m_Set; public Type m_Type; public float[] m_From, m_Change; }

		internal readonly object m_Target;
		internal readonly TweenParms m_Parms;
		internal bool m_Killed, m_Complete;
		readonly float m_Duration;
		float m_Elapsed;
		List<Member> m_Members;

		internal Tweener(object target, float duration, TweenParms parms) { m_Target = target; m_Duration = duration; m_Parms = parms.Clone(); }

		internal bool IsTargetGone { get { UnityEngine.Object o = m_Target as UnityEngine.Object; return m_Target == null || ((object)o != null && o == null); } }

		/// <summary>Advances the tween by dt; true when it has just completed.</summary>
		internal bool Step(float dt)
		{
			m_Elapsed += dt;
			float t = m_Elapsed - m_Parms.m_Delay;
			if (m_Complete || t < 0f)
				return false;
			if (m_Members == null)
				Startup();
			int loops = m_Parms.m_Loops == 0 ? 1 : m_Parms.m_Loops, loop;
			float f;
			if (m_Duration <= 0f || (loops > 0 && t >= m_Duration * loops)) { m_Complete = true; loop = Math.Max(loops - 1, 0); f = 1f; }
			else { loop = (int)(t / m_Duration); f = t / m_Duration - loop; }
			float e = TweenParms.Evaluate(m_Parms.m_Ease, f);
			bool back = (loop & 1) == 1;
			switch (m_Parms.m_LoopType)
			{
			case LoopType.Yoyo: if (back) e = TweenParms.Evaluate(m_Parms.m_Ease, 1f - f); break;
			case LoopType.YoyoInverse: if (back) e = 1f - e; break;
			case LoopType.Incremental: e += loop; break;
			}
			foreach (Member m in m_Members)
			{
				float[] v = new float[m.m_From.Length];
				for (int i = 0; i < v.Length; i++)
					v[i] = m.m_From[i] + m.m_Change[i] * e;
				m.m_Set(FromArray(v, m.m_Type));
			}
			return m_Complete;
		}

		void Startup()
		{
			m_Members = new List<Member>();
			foreach (TweenParms.PropData p in m_Parms.m_Props)
			{
				Member m = new Member();
				object current = null;
				for (Type t = m_Target.GetType(); t != null && m.m_Set == null; t = t.BaseType)
				{
					const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
					PropertyInfo pi = t.GetProperty(p.m_Name, flags);
					FieldInfo fi = pi == null ? t.GetField(p.m_Name, flags) : null;
					if (pi != null) { m.m_Type = pi.PropertyType; current = pi.GetValue(m_Target); m.m_Set = v => pi.SetValue(m_Target, v); }
					else if (fi != null) { m.m_Type = fi.FieldType; current = fi.GetValue(m_Target); m.m_Set = v => fi.SetValue(m_Target, v); }
				}
				m.m_From = ToArray(current);
				float[] end = ToArray(p.m_Value);
				if (m.m_Set == null || m.m_From == null || end == null)
				{
					Debug.LogWarning("HOTween: cannot tween " + p.m_Name + " on " + m_Target);
					continue;
				}
				m.m_Change = new float[m.m_From.Length];
				for (int i = 0; i < m.m_Change.Length && i < end.Length; i++)
					m.m_Change[i] = p.m_IsRelative ? end[i] : end[i] - m.m_From[i];
				m_Members.Add(m);
			}
		}

		/// <summary>Components of a tweenable value; a rotation is tweened through its Euler angles.</summary>
		static float[] ToArray(object v)
		{
			// Only float, int, double, Vector2, Vector3, Quaternion and Color values can be
			// tweened in this stub; any other type gives null, so Startup logs a warning and skips
			// that member. HOTween's own plug-ins also tween types such as Rect, Vector4 and
			// string.
			if (v is float) return new float[] { (float)v };
			if (v is int) return new float[] { (int)v };
			if (v is double) return new float[] { (float)(double)v };
			if (v is Vector2) { Vector2 a = (Vector2)v; return new float[] { a.x, a.y }; }
			if (v is Quaternion) v = ((Quaternion)v).eulerAngles;
			if (v is Vector3) { Vector3 a = (Vector3)v; return new float[] { a.x, a.y, a.z }; }
			if (v is Color) { Color c = (Color)v; return new float[] { c.r, c.g, c.b, c.a }; }
			return null;
		}

		static object FromArray(float[] a, Type type)
		{
			if (type == typeof(int)) return (int)Math.Round(a[0]);
			if (type == typeof(double)) return (double)a[0];
			if (type == typeof(Vector2)) return new Vector2(a[0], a[1]);
			if (type == typeof(Vector3)) return new Vector3(a[0], a[1], a[2]);
			if (type == typeof(Quaternion)) return Quaternion.Euler(a[0], a[1], a[2]);
			if (type == typeof(Color)) return new Color(a[0], a[1], a[2], a[3]);
			return a[0];
		}
	}

	/// <summary>Starts and stops tweens; its one hidden GameObject, made on demand, steps them each frame.</summary>
	public class HOTween : MonoBehaviour
	{
		static readonly List<Tweener> s_Tweens = new List<Tweener>();
		static HOTween s_Runner;

		static HOTween() { Engine.OnReset += () => { s_Tweens.Clear(); s_Runner = null; }; }

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (s_Runner == null)
				s_Runner = new GameObject("HOTween").AddComponent<HOTween>();
			Tweener tween = new Tweener(target, duration, parms);
			s_Tweens.Add(tween);
			return tween;
		}

		public static int Kill(object target)
		{
			int n = 0;
			for (int i = s_Tweens.Count - 1; i >= 0; i--)
			{
				if (s_Tweens[i].m_Target != target)
					continue;
				s_Tweens[i].m_Killed = true;
				s_Tweens.RemoveAt(i);
				n++;
			}
			return n;
		}

		public static bool IsLinkedTo(object target) { return s_Tweens.Exists(t => t.m_Target == target); }

		void Update()
		{
			float dt = Time.deltaTime, realDt = Time.unscaledDeltaTime;
			foreach (Tweener t in s_Tweens.ToArray())
			{
				if (t.m_Killed)
					continue;
				if (t.IsTargetGone) { t.m_Killed = true; s_Tweens.Remove(t); continue; }
				if (!t.Step(t.m_Parms.m_UpdateType == UpdateType.TimeScaleIndependentUpdate ? realDt : dt))
					continue;
				if (t.m_Parms.m_AutoKill) { t.m_Killed = true; s_Tweens.Remove(t); }
				if (t.m_Parms.m_OnComplete != null)
					t.m_Parms.m_OnComplete();
			}
		}
	}
}
