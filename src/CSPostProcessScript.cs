using UnityEngine;

/// <summary>
/// The main camera's radial blur, used for the launch at the finish line. Nothing is drawn here:
/// the blur is kept as state until StopRadialBlur, which every fade-out calls.
/// </summary>
public class CSPostProcessScript {

	public static bool m_IsRadialBlur = false;
	public static float m_RadialBlurStrength = 0f;
	public static float m_RadialBlurSampleDist = 0f;

	public static void RadialBlur(float strength, float sampleDist)
	{
		m_IsRadialBlur = true;
		m_RadialBlurStrength = strength;
		m_RadialBlurSampleDist = sampleDist;
	}

	public static void StopRadialBlur()
	{
		m_IsRadialBlur = false;
		m_RadialBlurStrength = 0f;
	}
}
