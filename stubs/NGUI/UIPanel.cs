// Stand-in for NGUI 2: UIPanel, UIDraggablePanel, UICenterOnChild, UIAnchor, UIStretch and UIViewport; they keep state and lay nothing out.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	/// <summary>Content bounds are not measured, so there is never anything to move back.</summary>
	public bool RestrictWithinBounds(bool instant) { return false; }
}

/// <summary>Centers on the active child nearest its parent's position when enabled or asked to.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject { get; private set; }

	void OnEnable() { Recenter(); }

	public void Recenter()
	{
		Vector3 center = transform.parent != null ? transform.parent.position : transform.position;
		float best = float.MaxValue;
		foreach (Transform child in transform)
		{
			float d = (child.position - center).sqrMagnitude;
			if (child.gameObject.activeSelf && d < best) { best = d; centeredObject = child.gameObject; }
		}
	}
}

public class UIAnchor : MonoBehaviour
{
}

public class UIStretch : MonoBehaviour
{
	public enum Style { None, Both }

	public Style style = Style.None;
}

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
}
