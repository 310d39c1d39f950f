using UnityEngine;

/// <summary>
/// Screen fractions in UI units of the 1280 x 720 layout the HUD was made for, and the scale from
/// that layout to the screen: m_ScreenScale is (screen width, screen height, x scale, y scale).
/// </summary>
public class CSCommonDefineScript {

	public const float UI_WIDTH = 1280f;
	public const float UI_HEIGHT = 720f;

	public static Vector2 m_Screen10Percent = new Vector2(UI_WIDTH * 0.1f, UI_HEIGHT * 0.1f);
	public static Vector2 m_Screen25Percent = new Vector2(UI_WIDTH * 0.25f, UI_HEIGHT * 0.25f);
	public static Vector2 m_Screen50Percent = new Vector2(UI_WIDTH * 0.5f, UI_HEIGHT * 0.5f);

	public static Vector4 m_ScreenScale = new Vector4(Screen.width, Screen.height, Screen.width / UI_WIDTH, Screen.height / UI_HEIGHT);
}
