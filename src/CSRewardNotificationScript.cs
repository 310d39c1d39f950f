/*
 * Shows a reward popup with an icon and a caption, then removes it again. Each Show overload sets
 * the sprite and sizes the icon from the atlas sprite's inner rectangle. It then grows m_Root from
 * half to full scale while the panel alpha fades from 0 to 1. Hide plays the reverse animation,
 * and its alpha tween calls Finish, which destroys the popup's GameObject. The methods are
 * private, so other code reaches them by name, as with SendMessage.
 */
using UnityEngine;
using System.Collections;

public class CSRewardNotificationScript : MonoBehaviour {



	public UILabel m_RewardDesc;
	public UISprite m_RewardIcon;
	public Transform m_Root;
	public UIPanel	m_MyPanel;


	/// <summary>
	/// param[0] is the sprite name and param[1] a boxed int count, and any other boxed type fails
	/// the cast. A two-element list gives the exchange caption; longer lists also carry the
	/// description in param[2]. For example, {"UICOIN", 50, "Coin"} gives "Coin\nx 50" and a 1.3x
	/// coin icon, while a count of 0 shows the description alone.
	/// </summary>
	private void Show(ArrayList param){
		m_RewardIcon.spriteName = (param[0] as string);
		// The sprite name must be set first so that GetAtlasSprite looks up the new sprite's size.
		m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		if(m_RewardIcon.spriteName.Equals("UICHCoin") || m_RewardIcon.spriteName.Equals("UICOIN")) {
			m_RewardIcon.transform.localScale *= 1.3f;
		}
		
		
		if(param.Count == 2) {		// exchange title.
			string str = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.EXCHANGE_SUCCESS_TITLE);
			m_RewardDesc.text = str + " x" + ((int)param[1]).ToString();
		} else if((int)param[1] > 0) {
			m_RewardDesc.text = (param[2] as string) + "\nx " + ((int)param[1]).ToString();
		} else {
			m_RewardDesc.text = (param[2] as string);
		}
		m_Root.localScale = Vector3.one * 0.5f;
		CSCommonFunctionScript.LocalScaleTo(m_Root, Vector3.one, 0.75f, Holoville.HOTween.EaseType.EaseOutElastic);
		m_MyPanel.alpha = 0.0f;
		CSCommonFunctionScript.BlendingToOne(m_MyPanel, "alpha", 0.75f, Holoville.HOTween.EaseType.EaseInSine,null);
	}

	/// <summary>
	/// Shows an icon with an empty caption, and its animations last 0.5 s instead of 0.75 s.
	/// </summary>
	private void Show(string name) {
		m_RewardIcon.spriteName = name;
		m_RewardIcon.transform.localScale = new Vector3(m_RewardIcon.GetAtlasSprite().inner.width, m_RewardIcon.GetAtlasSprite().inner.height, 0.0f);
		m_RewardDesc.text = string.Empty;
		m_Root.localScale = Vector3.one * 0.5f;
		CSCommonFunctionScript.LocalScaleTo(m_Root, Vector3.one, 0.5f, Holoville.HOTween.EaseType.EaseOutElastic);
		m_MyPanel.alpha = 0.0f;
		CSCommonFunctionScript.BlendingToOne(m_MyPanel, "alpha", 0.5f, Holoville.HOTween.EaseType.EaseInSine,null);
	}

	private void Hide() {
		CSCommonFunctionScript.LocalScaleTo(m_Root, Vector3.one * 0.5f, 0.5f, Holoville.HOTween.EaseType.EaseInCubic);
		// Finish runs only when the alpha tween completes, so the popup stays alive until it is
		// fully transparent.
		CSCommonFunctionScript.BlendingToZero(m_MyPanel, "alpha", 0.5f, Holoville.HOTween.EaseType.EaseInSine,Finish);
	}

	private void Finish() {
		GameObject.Destroy(gameObject);
	}
}
