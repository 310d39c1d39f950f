using UnityEngine;

/// <summary>
/// A full-screen button in front of the menus that swallows clicks while a panel slides. Enable
/// turns its collider on (input blocked) or off; it starts off.
/// </summary>
public class CSFadeMaskButtonScript : MonoBehaviour {

	private static UIButton s_MaskButton;

	private void Awake()
	{
		s_MaskButton = GetComponent<UIButton>();
		Enable(false);
	}

	public static void Enable(bool enable)
	{
		if (s_MaskButton != null)
			s_MaskButton.isEnabled = enable;
	}
}
