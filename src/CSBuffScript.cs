using UnityEngine;

/// <summary>
/// The buffs that the items give the player during a run. A buff lasts for its duration; while it
/// lasts its speed factor raises the top speed of the slide.
/// </summary>
public class CSBuffScript : MonoBehaviour
{
	public enum BUFF_TYPE
	{
		BUBBLE,
		MAGNET,
		WING,
	};

	/// <summary>
	/// Seconds each buff lasts, by BUFF_TYPE.
	/// </summary>
	public float[] m_Duration = new float[] { 8f, 8f, 5f };
	/// <summary>
	/// Top speed factor while the buff lasts, by BUFF_TYPE; the factors of several buffs multiply.
	/// </summary>
	public float[] m_SpeedFactor = new float[] { 1f, 1f, 1.5f };

	protected float[] m_RemainTime = new float[3];

	void Update()
	{
		for (int i = 0; i < m_RemainTime.Length; i++)
		{
			m_RemainTime[i] = Mathf.Max(0f, m_RemainTime[i] - Time.deltaTime);
		}
	}

	/// <summary>
	/// Refused while the same buff still lasts. A buff from an item counts for the item missions.
	/// </summary>
	public bool AddBuff(BUFF_TYPE type, bool useItem)
	{
		if (m_RemainTime[(int)type] > 0f)
		{
			return false;
		}
		m_RemainTime[(int)type] = m_Duration[(int)type];

		if (useItem)
		{
			CSSaveDataScript.m_GameplayUseItem = true;
			if (CSMissionScript.Instance != null)
			{
				switch (type)
				{
				case BUFF_TYPE.BUBBLE:
					CSMissionScript.Instance.m_bubbleUseCount++;
					break;
				case BUFF_TYPE.MAGNET:
					CSMissionScript.Instance.m_magneticUseCount++;
					break;
				case BUFF_TYPE.WING:
					CSMissionScript.Instance.m_wingUseCount++;
					break;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// The part of the buff's duration still left, from 1 down to 0 when it is off.
	/// </summary>
	public float GetBuffRemainTime(BUFF_TYPE type)
	{
		float duration = m_Duration[(int)type];
		return duration > 0f ? m_RemainTime[(int)type] / duration : 0f;
	}

	public float GetSpeedFactor()
	{
		float factor = 1f;
		for (int i = 0; i < m_RemainTime.Length; i++)
		{
			if (m_RemainTime[i] > 0f)
			{
				factor *= m_SpeedFactor[i];
			}
		}
		return factor;
	}

	public bool IsSpeedUp()
	{
		return GetSpeedFactor() > 1f;
	}

	/// <summary>
	/// In the bubble the angel keeps her pose.
	/// </summary>
	public bool CannotChangePose()
	{
		return m_RemainTime[(int)BUFF_TYPE.BUBBLE] > 0f;
	}

	/// <summary>
	/// None of the buffs turns the steering round.
	/// </summary>
	public bool IsControlReverse()
	{
		return false;
	}

	public void RemoveAllBuff()
	{
		for (int i = 0; i < m_RemainTime.Length; i++)
		{
			m_RemainTime[i] = 0f;
		}
	}
}
