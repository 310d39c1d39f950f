/*
 * Animates the game logo screen. Start sets the logo sprite, sizes it to the sprite's inner rect
 * and hides the second logo. FadeIn sets each element's alpha to 0 and tweens it to white, while
 * the wave lines fill from 0. FadeOut kills running tweens and fades everything to transparent,
 * then destroys the object when a logo fade completes. Escape opens a quit confirmation unless the
 * purchase-waiting view is showing.
 */
using UnityEngine;

public class CSGameLogoBGControlScript : MonoBehaviour 
{
	public UISprite m_GameLogo;
    public UISprite m_JalvirenLogo;
	public UISprite m_TopBar;
	public UISprite m_BottomBar;
	public UISprite m_Circle;
	
	public UIFilledSprite[] m_FillWaveLine = new UIFilledSprite[4] ;
	
#region MonoBehaviour Functions
	void Start () 
	{
        m_GameLogo.spriteName = "UIGameLogo_IAH";
        Rect r = m_GameLogo.GetAtlasSprite().inner;
        // Scale takes the inner rect's width and height; for example, a 512 by 256 rect gives a
        // scale of (512, 256, 1).
        m_GameLogo.transform.localScale = new Vector3(r.width, r.height, 1);
        m_JalvirenLogo.gameObject.SetActive(false);
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape) && !CSIAPWaitingScript.isShow)
		{
			CSEtceteraScript.MessageBox(string.Empty, CSLocalizedStringScript.GetString(381), CSLocalizedStringScript.GetString(382), CSLocalizedStringScript.GetString(383), delegate(bool isOk) {
				// Only the OK button quits the app.
				if (isOk)
					Application.Quit();
			});
		}
	}
#endregion

	#region Main Functions
	void FadeIn()
	{
		m_GameLogo.color = new Color (m_GameLogo.color.r, m_GameLogo.color.g, m_GameLogo.color.b, 0);
		// The logos fade in over 3 seconds and the bars over 1.5, so the bars are fully shown
		// first.
		CSCommonFunctionScript.ColorTo(m_GameLogo, Color.white, 3f, Holoville.HOTween.EaseType.EaseOutSine);
        m_JalvirenLogo.color = new Color(m_JalvirenLogo.color.r, m_JalvirenLogo.color.g, m_JalvirenLogo.color.b, 0);
        CSCommonFunctionScript.ColorTo(m_JalvirenLogo, Color.white, 3f, Holoville.HOTween.EaseType.EaseOutSine);
		m_TopBar.color = new Color (m_TopBar.color.r, m_TopBar.color.g, m_TopBar.color.b, 0);
		CSCommonFunctionScript.ColorTo(m_TopBar, Color.white, 1.5f, Holoville.HOTween.EaseType.EaseOutSine);
		m_BottomBar.color = new Color (m_BottomBar.color.r, m_BottomBar.color.g, m_BottomBar.color.b, 0);
		CSCommonFunctionScript.ColorTo(m_BottomBar, Color.white, 1.5f, Holoville.HOTween.EaseType.EaseOutSine);
		
		foreach (UIFilledSprite sprite in m_FillWaveLine)
		{
			sprite.fillAmount = 0;
			CSCommonFunctionScript.BlendingToOne(sprite, "fillAmount", 3f, Holoville.HOTween.EaseType.EaseOutSine);
		}
	}
	
	void FadeOut()
	{
		// Killing the tween first stops a FadeIn that is still running from competing with the
		// fade-out.
		Holoville.HOTween.HOTween.Kill(m_GameLogo);
		// Both logo fades end in FadeOutFinish, so it runs twice for one fade-out.
		CSCommonFunctionScript.ColorTo(m_GameLogo, new Color(m_GameLogo.color.r, m_GameLogo.color.g, m_GameLogo.color.b, 0), 
			1f, Holoville.HOTween.EaseType.EaseOutSine, FadeOutFinish);

        Holoville.HOTween.HOTween.Kill(m_JalvirenLogo);
        CSCommonFunctionScript.ColorTo(m_JalvirenLogo, new Color(m_JalvirenLogo.color.r, m_JalvirenLogo.color.g, m_JalvirenLogo.color.b, 0),
            1f, Holoville.HOTween.EaseType.EaseOutSine, FadeOutFinish);

		Holoville.HOTween.HOTween.Kill(m_TopBar);
		CSCommonFunctionScript.ColorTo(m_TopBar, new Color(m_TopBar.color.r, m_TopBar.color.g, m_TopBar.color.b, 0), 
			1f, Holoville.HOTween.EaseType.EaseOutSine);
		
		Holoville.HOTween.HOTween.Kill(m_BottomBar);
		CSCommonFunctionScript.ColorTo(m_BottomBar, new Color(m_BottomBar.color.r, m_BottomBar.color.g, m_BottomBar.color.b, 0), 
			1f, Holoville.HOTween.EaseType.EaseOutSine);
		
		Holoville.HOTween.HOTween.Kill(m_Circle);
		CSCommonFunctionScript.ColorTo(m_Circle, new Color(m_Circle.color.r, m_Circle.color.g, m_Circle.color.b, 0), 
			1f, Holoville.HOTween.EaseType.EaseOutSine);
		
		foreach (UIFilledSprite sprite in m_FillWaveLine)
		{
			Holoville.HOTween.HOTween.Kill(sprite);
			// Each wave line drains from its current fill to 0 over the same one second.
			CSCommonFunctionScript.BlendingToZero(sprite, "fillAmount", 1f, Holoville.HOTween.EaseType.EaseOutSine);
		}
	}
	
	void FadeOutFinish()
	{
		GameObject.Destroy(gameObject);
	}
	#endregion
}
