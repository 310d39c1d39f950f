// Stand-in for NGUI 2: UIButton, UIButtonScale, UIButtonOffset, UICheckbox, UIInput and UISlider; a click is the "OnClick" message.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>Whether the object's collider is on, which is what lets clicks reach it.</summary>
	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return c != null && c.enabled; }
		set { Collider c = GetComponent<Collider>(); if (c != null) c.enabled = value; }
	}
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIButtonOffset : MonoBehaviour
{
}

/// <summary>Toggles on click.</summary>
public class UICheckbox : MonoBehaviour
{
	public bool isChecked { get; set; } = true;

	void OnClick() { if (enabled) isChecked = !isChecked; }
}

/// <summary>Text typed in (by the host's type command); shown on its label when it has one.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	string m_Text = "";

	public string text { get { return m_Text; } set { m_Text = value ?? ""; if (label != null) label.text = m_Text; } }
}

public class UISlider : MonoBehaviour
{
	float m_Value = 1f;

	public float sliderValue { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
}
