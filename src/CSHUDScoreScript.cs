/*
 * Counts a score label up toward a target. SetScore sets the target and restarts a timer, and
 * Update lerps the shown value each frame by a fraction that rises to 1 over two seconds. The text
 * is zero-padded to nine digits unless m_IsFillZero is off.
 */
using UnityEngine;

public class CSHUDScoreScript : MonoBehaviour
{
  protected int m_CurrentScore = 0;
  protected int m_TargetScore;
  protected UILabel m_ScoreText;

  protected bool m_IsUpdate = false;
  protected float m_Timer;

  public bool IsUpdate
  {
    get { return m_IsUpdate; }
  }

  public bool m_IsFillZero = true;

  void Awake()
  {
    m_ScoreText = GetComponent<UILabel>();
    m_CurrentScore = 0;
    m_TargetScore = 0;
    m_Timer = 0f;
  }

  // Update is called once per frame
  void Update ()
  {
    if (!m_IsUpdate)
    {
      return;
    }

    if (m_TargetScore == m_CurrentScore)
    {
      return;
    }

    float tTime = (Time.time - m_Timer)/2f;
    if (tTime > 1f)
    {
      tTime = 1f;
    }
    // The lerp starts from the current value rather than the original one, so the count eases out.
    // One second in, t = 0.5, so going from 0 to 1000 shows 500 on that frame.
    m_CurrentScore = (int)Mathf.Lerp(m_CurrentScore, m_TargetScore, tTime);

    if (m_CurrentScore >= m_TargetScore)
    {
      m_CurrentScore = m_TargetScore;
      m_IsUpdate = false;
    }

    // Within 5 of the target the value snaps to it, because truncating small lerp steps to int
    // could leave it stuck just short.
    if (m_TargetScore - m_CurrentScore <= 5)
    {
      m_CurrentScore = m_TargetScore;
      m_IsUpdate = false;
    }

    UpdateTextNumber();
  }

  void UpdateTextNumber()
  {
    m_ScoreText.text = m_CurrentScore.ToString();
    
    // Add 0 until str length is 9
    if (m_IsFillZero)
    {
      // Values longer than nine digits are capped at nine 9s, and 42 becomes 000000042.
      if (m_ScoreText.text.Length > 9)
      {
        m_ScoreText.text = "999999999";
      }
      else
      {
        string tFillZero = string.Empty;
        for (int i = 0, iMax = (9 - m_ScoreText.text.Length); i < iMax; i++)
        {
          tFillZero += "0";
        }
        m_ScoreText.text = tFillZero + m_ScoreText.text;
      }
    }
  }

  public void SetScore(int score)
  {
    m_TargetScore = score;
    m_IsUpdate = true;
    m_Timer = Time.time;
  }

  /// <summary>
  /// Sets the starting value and draws it at once, unlike the one-argument form.
  /// </summary>
  public void SetScore(int score, int current)
  {
    m_CurrentScore = current;
    m_TargetScore = score;
    m_IsUpdate = true;
    m_Timer = Time.time;

    UpdateTextNumber();
  }
}
