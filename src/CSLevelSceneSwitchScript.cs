/*
 * Cross-fades a UISprite to another sprite: SwitchPhoto stores the target name and colour and
 * fades the current alpha to 0 over 0.5 s. Finish then swaps the sprite name and fades to the
 * stored colour, so a second call before Finish runs leaves only the latest name and colour.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSLevelSceneSwitchScript : MonoBehaviour {

    protected UISprite m_Sprite;
    protected string m_PhotoName;
    protected Color m_Color;

    void Awake() {
        m_Sprite = GetComponent<UISprite>();
    }

	public void SwitchPhoto(string name, Color color) {

        m_PhotoName = name;
        m_Color = color;

        CSCommonFunctionScript.ColorTo(m_Sprite, new Color(m_Sprite.color.r, m_Sprite.color.g, m_Sprite.color.b, 0), 0.5f, EaseType.EaseOutQuad, Finish);
	}

    protected void Finish() {
        m_Sprite.spriteName = m_PhotoName;
        CSCommonFunctionScript.ColorTo(m_Sprite, m_Color, 0.5f, EaseType.EaseOutQuad, null);
    }
}
