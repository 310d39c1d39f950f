/*
 * Animates the result screen's coin counter. After StartAddCoin it waits one second, then raises
 * the added amount by 10 every third frame, launching a coin effect each step until the full
 * amount is reached. The label shows the base coins plus the running added amount every frame.
 */
using UnityEngine;

public class CSResultCoinScript : MonoBehaviour
{
    public UILabel m_CoinText;
    public GameObject m_CoinIcon;
    public GameObject m_EndCoin;

    public Vector3 m_StartPosition;
    public Vector3 m_EndPosition;

    protected int m_CurrentCoin;
    protected int m_PluseCoin;
    protected int m_TempCoin;

    protected bool m_IsPluse;
    protected bool m_IsDelay;

    protected CSEffectPanelContorlScript m_Effect;

    protected float m_Timer;

    void Awake()
    {
        m_TempCoin = 0;
        m_CurrentCoin = CSSaveDataScript.m_TotalCoins;
        m_IsPluse = false;
    }
    
    void Start()
    {
        m_EndPosition = m_EndCoin.transform.localPosition + m_EndCoin.transform.parent.localPosition;
        m_StartPosition = m_CoinIcon.transform.localPosition + m_CoinIcon.transform.parent.localPosition;
        m_Effect = GameObject.FindGameObjectWithTag("UIEffect").GetComponent<CSEffectPanelContorlScript>();
    }

    void Update()
    {
        if (m_IsDelay && Time.time - m_Timer >= 1f)
        {
            m_IsPluse = true;
            m_IsDelay = false;
        }

        // The step rate follows frame rate, e.g. 20 steps and 200 coins a second at 60 frames per
        // second. Adding 25 shows 10, 20, then 30 clamped to 25, with three effects; an amount of
        // 0 still plays one effect.
        if (m_IsPluse && Time.frameCount % 3 == 0)
        {
            m_TempCoin += 10;

            // Positions are recomputed each step so the effect follows the icons if they move.
            m_EndPosition = m_EndCoin.transform.localPosition + m_EndCoin.transform.parent.localPosition;
            m_StartPosition = m_CoinIcon.transform.localPosition + m_CoinIcon.transform.parent.localPosition;
            m_Effect.PlayCoinToPool(m_StartPosition, m_EndPosition);

            if (m_TempCoin >= m_PluseCoin)
            {
                m_TempCoin = m_PluseCoin;
                m_IsPluse = false;
            }
        }

        int cur = m_CurrentCoin + m_TempCoin;
        
        m_CoinText.text = cur.ToString();
    }

    public void StartAddCoin(int current, int pluse)
    {
        m_CurrentCoin = current;
        m_PluseCoin = pluse;
        m_TempCoin = 0;

        m_IsPluse = false;
        m_IsDelay = true;

        m_Timer = Time.time;
    }
    public void RestoreCoin(UISprite sprite)
    {
    }
}
