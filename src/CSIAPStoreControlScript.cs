/*
 * Slides the store panel in and out along x. Start parks it at x = -1500. FadeIn moves it to the
 * origin in 0.75 s, and FadeOut moves it back in 0.5 s, after which the object is destroyed.
 * CSFadeMaskButtonScript is enabled while each slide runs and disabled by the finish callbacks.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// IAP 商店控制器（滑入／滑出）。
/// </summary>
public class CSIAPStoreControlScript : UnityEngine.MonoBehaviour
{
    void Start()
    {
        transform.localPosition = new UnityEngine.Vector3(-1500.0f, 0.0f, 0.0f);
    }

    private void FadeIn()
    {
        // Resets to the off-screen spot so the slide always starts from the left edge.
        transform.localPosition = new UnityEngine.Vector3(-1500.0f, 0.0f, 0.0f);
        CSCommonFunctionScript.LocalMoveTo(
            transform, UnityEngine.Vector3.zero,
            0.75f, EaseType.EaseInOutQuad, new TweenDelegate.TweenCallback(FadeInFinish), 0.0f);

        CSFadeMaskButtonScript.Enable(true);
    }

    private void FadeInFinish()
    {
        CSFadeMaskButtonScript.Enable(false);
    }

    private void FadeOut()
    {
        CSCommonFunctionScript.LocalMoveTo(
            transform, new UnityEngine.Vector3(-1500.0f, 0.0f, 0.0f),
            0.5f, EaseType.EaseInBack, new TweenDelegate.TweenCallback(FadeOutFinish), 0.0f);

        CSFadeMaskButtonScript.Enable(true);
    }

    private void FadeOutFinish()
    {
        // Destroy takes effect at the end of the frame, so the mask is still switched off
        // afterwards.
        UnityEngine.Object.Destroy(gameObject);
        CSFadeMaskButtonScript.Enable(false);
    }
}
