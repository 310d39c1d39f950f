/*
 * Shows ink splats over the screen when the SprayInk message arrives, as CSHUDScript.DoSprayInk
 * sends it, and fades them out faster the faster the player slides. SprayInk places and sizes each
 * sprite and restarts the countdown. Update then lowers m_DropInkTime by speed/10 per second, sets
 * every sprite's alpha from it, grows the sprites slightly each frame, and hides them all once the
 * countdown reaches zero. Start expects an object tagged GamePlayer with CSSlidingScript.
 */
using System;

/// <summary>
/// 噴墨汁特效。
/// </summary>
public class CSHUDSprayInkScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Starting value of the countdown. At speed 10 it drains one unit per second, so 6 lasts 6
    /// seconds.
    /// </summary>
    public float m_SprayInkTime = 6.0f;
    public UISprite[] m_InkArray;

    protected bool m_IsDropInk = false;
    protected float m_DropInkTime;
    protected CSSlidingScript m_SliderScript;

    void Start()
    {
        m_SliderScript = UnityEngine.GameObject.FindGameObjectWithTag("GamePlayer").GetComponent<CSSlidingScript>();
        m_DropInkTime = m_SprayInkTime;
        m_IsDropInk = false;

        // All splats start hidden until the first spray.
        for (int i = m_InkArray.Length, j = 0; j < i; j++)
        {
            m_InkArray[j].gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (m_IsDropInk)
        {
            int max = m_InkArray.Length;

            // At speed 20 with deltaTime 0.02, 20/10*0.02 = 0.04 is removed that frame.
            m_DropInkTime -= m_SliderScript.GetSpeed() / 10 * UnityEngine.Time.deltaTime;
            if (m_DropInkTime <= 0)
            {
                for (int i = 0; i < max; i++)
                {
                    m_InkArray[i].gameObject.SetActive(false);
                }

                m_IsDropInk = false;
            }
            else
            {
                UISprite sprite = null;
                // alpha = sqrt(time/5). At 6 it exceeds 1 (about 1.1) and at 1.25 it is 0.5, so
                // the ink stays dark until near the end.
                float alpha = m_DropInkTime / 5.0f;
                alpha = UnityEngine.Mathf.Sqrt(alpha);

                for (int i = 0; i < max; i++)
                {
                    sprite = m_InkArray[i];
                    sprite.color = new UnityEngine.Color(1f, 1f, 1f, alpha);
                    // The growth compounds each frame, so it depends on frame rate; 60 frames make
                    // a splat about 6% larger.
                    m_InkArray[i].transform.localScale = m_InkArray[i].transform.localScale * 1.001f;
                }
            }
        }
    }

    /// <summary>
    /// Indices 0 and 1 land near the centre within plus or minus 10%. Indices 2 and 3 land in a 25%
    /// box pushed out of the central 10% band. The rest land in a 50% box pushed out of the 25%
    /// band.
    /// </summary>
    private void SprayInk()
    {
        int max = m_InkArray.Length;
        for (int i = 0; i < max; i++)
        {
            m_InkArray[i].gameObject.SetActive(true);

            if (i < 2)
            {
                m_InkArray[i].transform.localPosition = new UnityEngine.Vector3(
                    (UnityEngine.Random.Range(-CSCommonDefineScript.m_Screen10Percent.x, CSCommonDefineScript.m_Screen10Percent.x) * CSCommonDefineScript.m_ScreenScale.z),
                    (UnityEngine.Random.Range(-CSCommonDefineScript.m_Screen10Percent.y, CSCommonDefineScript.m_Screen10Percent.y) * CSCommonDefineScript.m_ScreenScale.w),
                    0.0f);
            }
            else if (i < 4)
            {
                UnityEngine.Vector3 dropPosition = new UnityEngine.Vector3(
                    UnityEngine.Random.Range(-CSCommonDefineScript.m_Screen25Percent.x, CSCommonDefineScript.m_Screen25Percent.x),
                    UnityEngine.Random.Range(-CSCommonDefineScript.m_Screen25Percent.y, CSCommonDefineScript.m_Screen25Percent.y),
                    0.0f);

                // A value inside the inner band is pushed outward by one band width; x = -0.05
                // with a 0.1 band becomes -0.15. Exactly 0 is left unchanged.
                if (dropPosition.x < 0.0f && dropPosition.x > -CSCommonDefineScript.m_Screen10Percent.x)
                {
                    dropPosition.x -= CSCommonDefineScript.m_Screen10Percent.x;
                }
                else if (dropPosition.x > 0.0f && dropPosition.x < CSCommonDefineScript.m_Screen10Percent.x)
                {
                    dropPosition.x += CSCommonDefineScript.m_Screen10Percent.x;
                }

                if (dropPosition.y < 0.0f && dropPosition.y > -CSCommonDefineScript.m_Screen10Percent.y)
                {
                    dropPosition.y -= CSCommonDefineScript.m_Screen10Percent.y;
                }
                else if (dropPosition.y > 0.0f && dropPosition.y < CSCommonDefineScript.m_Screen10Percent.y)
                {
                    dropPosition.y += CSCommonDefineScript.m_Screen10Percent.y;
                }

                // Converts to screen units through m_ScreenScale z/w, as the other branches do.
                dropPosition = new UnityEngine.Vector3(
                    dropPosition.x * CSCommonDefineScript.m_ScreenScale.z,
                    dropPosition.y * CSCommonDefineScript.m_ScreenScale.w,
                    dropPosition.z);

                m_InkArray[i].transform.localPosition = dropPosition;
            }
            else
            {
                UnityEngine.Vector3 dropPosition = new UnityEngine.Vector3(
                    UnityEngine.Random.Range(-CSCommonDefineScript.m_Screen50Percent.x, CSCommonDefineScript.m_Screen50Percent.x),
                    UnityEngine.Random.Range(-CSCommonDefineScript.m_Screen50Percent.y, CSCommonDefineScript.m_Screen50Percent.y),
                    0.0f);

                if (dropPosition.x < 0.0f && dropPosition.x > -CSCommonDefineScript.m_Screen25Percent.x)
                {
                    dropPosition.x -= CSCommonDefineScript.m_Screen25Percent.x;
                }
                else if (dropPosition.x > 0.0f && dropPosition.x < CSCommonDefineScript.m_Screen25Percent.x)
                {
                    dropPosition.x += CSCommonDefineScript.m_Screen25Percent.x;
                }

                if (dropPosition.y < 0.0f && dropPosition.y > -CSCommonDefineScript.m_Screen25Percent.y)
                {
                    dropPosition.y -= CSCommonDefineScript.m_Screen25Percent.y;
                }
                else if (dropPosition.y > 0.0f && dropPosition.y < CSCommonDefineScript.m_Screen25Percent.y)
                {
                    dropPosition.y += CSCommonDefineScript.m_Screen25Percent.y;
                }

                dropPosition = new UnityEngine.Vector3(
                    dropPosition.x * CSCommonDefineScript.m_ScreenScale.z,
                    dropPosition.y * CSCommonDefineScript.m_ScreenScale.w,
                    dropPosition.z);

                m_InkArray[i].transform.localPosition = dropPosition;
            }

            UISprite sprite = m_InkArray[i];
            if (sprite != null)
            {
                sprite.color = UnityEngine.Color.white;

                // Size is 2 to 5 times the atlas sprite's inner size.
                float rndScale = UnityEngine.Random.Range(2f, 5f);
                m_InkArray[i].transform.localScale = new UnityEngine.Vector3(
                    sprite.GetAtlasSprite().inner.width * rndScale,
                    sprite.GetAtlasSprite().inner.height * rndScale,
                    1.0f);
            }
        }

        // A new spray restarts the countdown even if one is already running, so the fade begins
        // again from full.
        m_IsDropInk = true;
        m_DropInkTime = m_SprayInkTime;
    }
}
