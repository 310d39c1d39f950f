/// <summary>
/// 左右轉向按鈕腳本。
/// </summary>
public class CSTurnButtonScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Truncated to int when sent to InputControl, so 1.7 becomes 1.
    /// </summary>
    public float m_Value; // 加減轉彎值

    protected bool m_IsPress;
    protected CSSlidingScript m_SlidingScript;

    void Start()
    {
        // Without a GamePlayer object m_SlidingScript stays null.
        UnityEngine.GameObject gamePlayer = UnityEngine.GameObject.FindGameObjectWithTag("GamePlayer");
        if (gamePlayer != null)
        {
            m_SlidingScript = gamePlayer.GetComponent<CSSlidingScript>();
        }
    }

    void Update()
    {
        // In accelerometer mode the buttons send no input at all.
        if (CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer)
        {
            return;
        }
        // While the button is held, the value is sent again every frame.
        if (m_IsPress)
        {
            m_SlidingScript.InputControl((int)m_Value);
        }
    }

    private void OnPress(bool isDown)
    {
        if (CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer)
        {
            return;
        }

        // A press sends the value at once and a release sends 0 to stop turning. If accelerometer
        // mode is switched on mid-press, m_IsPress stays true but Update returns early.
        if (isDown)
        {
            m_IsPress = true;
            m_SlidingScript.InputControl((int)m_Value);
        }
        else
        {
            m_IsPress = false;
            m_SlidingScript.InputControl(0);
        }
    }

    private void OnClick()
    {
    }
}
