/*
 * Plays a count-down sprite. PlayCountDown fades the sprite in while scaling it from zero to its
 * original size over 0.5 s. GoToFadeOut then fades it out over 0.4 s while doubling its size, and
 * CountDownFinish hides the object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;

public class CSHUDCountDownScript : MonoBehaviour
{
  public UISprite m_Sprite;

  protected Vector3 m_ScaleSize;

  // Use this for initialization
  void Start ()
  {
    // The scale set in the editor is captured before the object hides itself and becomes the
    // target for each play.
    m_ScaleSize = this.transform.localScale;
    this.gameObject.SetActive(false);
  }

  public void PlayCountDown()
  {
    this.gameObject.SetActive(true);
    m_Sprite.color = new Color(1, 1, 1, 0);
    CSCommonFunctionScript.ColorTo(m_Sprite, Color.white, 0.5f, EaseType.EaseOutQuad, GoToFadeOut);
    this.transform.localScale = Vector3.zero;
    CSCommonFunctionScript.LocalScaleTo(this.transform, m_ScaleSize, 0.5f, EaseType.EaseOutQuad);
  }
  
  void GoToFadeOut()
  {
    CSCommonFunctionScript.ColorTo(m_Sprite, new Color(1, 1, 1, 0), 0.4f, EaseType.EaseOutQuart, CountDownFinish, 0.1f);
    CSCommonFunctionScript.LocalScaleTo(this.transform, m_ScaleSize * 2, 0.4f, EaseType.EaseOutQuart);
  }
  
  void CountDownFinish()
  {
    this.gameObject.SetActive(false);
  }
}
