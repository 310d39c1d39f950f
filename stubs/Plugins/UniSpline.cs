// Stand-in for the UniSpline plugin: a Catmull-Rom spline through the child transforms of its component, walked by distance, and the easing its callers use (linear: their fields keep the default).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spline's control points are this object's children, in order, in its local space.
/// </summary>
public class UniSplineComponent : MonoBehaviour
{
	BaseSpline m_Spline;

	public BaseSpline Spline
	{
		get
		{
			Vector3[] points = new Vector3[transform.childCount];
			for (int i = 0; i < points.Length; i++)
				points[i] = transform.GetChild(i).localPosition;
			if (m_Spline == null)
				m_Spline = new BaseSpline();
			m_Spline.SetPoints(points);
			return m_Spline;
		}
	}
}

public class BaseSpline
{
	const int c_StepsPerSpan = 16;
	Vector3[] m_Points = new Vector3[0];
	List<Vector3> m_Samples = new List<Vector3>();
	List<float> m_Distances = new List<float>();

	public float Length { get { return m_Distances.Count == 0 ? 0f : m_Distances[m_Distances.Count - 1]; } }

	public SplineIterator GetIterator() { return new SplineIterator(this); }

	internal void SetPoints(Vector3[] points)
	{
		m_Points = points;
		m_Samples.Clear();
		m_Distances.Clear();
		if (points.Length == 1)
		{
			m_Samples.Add(points[0]);
			m_Distances.Add(0f);
		}
		for (int span = 0; span < points.Length - 1; span++)
			for (int step = span == 0 ? 0 : 1; step <= c_StepsPerSpan; step++)
			{
				Vector3 p = CatmullRom(span, (float)step / c_StepsPerSpan);
				m_Distances.Add(m_Samples.Count == 0 ? 0f : m_Distances[m_Distances.Count - 1] + (p - m_Samples[m_Samples.Count - 1]).magnitude);
				m_Samples.Add(p);
			}
	}

	Vector3 CatmullRom(int span, float t)
	{
		Vector3 p0 = m_Points[Math.Max(span - 1, 0)], p1 = m_Points[span];
		Vector3 p2 = m_Points[span + 1], p3 = m_Points[Math.Min(span + 2, m_Points.Length - 1)];
		return (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (t * t)
			+ (p1 * 3f - p0 - p2 * 3f + p3) * (t * t * t)) * 0.5f;
	}

	/// <summary>The point at this distance along the spline, in the spline's local space.</summary>
	internal Vector3 PositionAt(float distance)
	{
		if (m_Samples.Count == 0)
			return new Vector3();
		int i = m_Distances.BinarySearch(distance);
		if (i >= 0)
			return m_Samples[i];
		i = ~i;
		if (i == 0)
			return m_Samples[0];
		if (i >= m_Samples.Count)
			return m_Samples[m_Samples.Count - 1];
		float t = (distance - m_Distances[i - 1]) / (m_Distances[i] - m_Distances[i - 1]);
		return m_Samples[i - 1] + (m_Samples[i] - m_Samples[i - 1]) * t;
	}

	public class SplineIterator
	{
		BaseSpline m_Spline;
		Transform m_Transform;
		float m_Offset;

		internal SplineIterator(BaseSpline spline) { m_Spline = spline; }

		/// <summary>The transform whose local space the spline is in; positions come out in world space.</summary>
		public void SetTransform(Transform transform) { m_Transform = transform; }

		/// <summary>The distance along the spline, clamped to its length.</summary>
		public void SetOffset(float offset) { m_Offset = Mathf.Clamp(offset, 0f, m_Spline.Length); }

		public Vector3 GetPosition()
		{
			Vector3 p = m_Spline.PositionAt(m_Offset);
			return m_Transform == null ? p : m_Transform.TransformPoint(p);
		}
	}
}

public class Ease
{
	public enum Easing
	{
		Linear
	}

	/// <summary>start + distance × t (clamped to 0..1).</summary>
	public static float EaseByType(Easing type, float start, float distance, float t)
	{
		t = Mathf.Clamp01(t);
		return start + distance * t;
	}
}
