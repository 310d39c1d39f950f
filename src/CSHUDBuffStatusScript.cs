/*
 * Shows a HUD icon for each of the bubble, magnet and wing buffs while it is active. Each icon has
 * a border filled by the remaining value and blinks when that value drops below 0.5. Each frame
 * the script polls the player's buff script. m_buffIndex keeps the visible slots in the order they
 * appeared, and their x positions come from a table row chosen by how many are visible.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSHUDBuffStatusScript : MonoBehaviour
{
  public GameObject[] m_buffRoot;
  public UISprite[] m_timerBorder;
  public UISprite[] m_buffIcon;

  private CSBuffScript m_buffScript;

  /// <summary>
  /// Index i here matches index i in m_buffRoot, m_timerBorder and m_buffIcon.
  /// </summary>
  private CSBuffScript.BUFF_TYPE[] m_checkBuff = new CSBuffScript.BUFF_TYPE[]
  {
    CSBuffScript.BUFF_TYPE.BUBBLE,
    CSBuffScript.BUFF_TYPE.MAGNET,
    CSBuffScript.BUFF_TYPE.WING,
  };

  /// <summary>
  /// Row n-1 holds the x positions for n visible icons, from left to right.
  /// </summary>
  float[,] m_posTable = new float[,]
  {
    { 0f, 0f, 0f},
    { -55f, 55f, 0f},
    { -105f, 0f, 105f},
  };

  private List<int> m_buffIndex = new List<int>();

  // Use this for initialization
  void Start ()
  {
    foreach(GameObject tRoot in m_buffRoot)
    {
      tRoot.SetActive(false);
    }
    
    GameObject tPlayer = GameObject.FindGameObjectWithTag("GamePlayer");
    if (tPlayer != null)
    {
      m_buffScript = tPlayer.GetComponent<CSSlidingScript>().BuffScript;
    }
  }
  
  // Update is called once per frame
  void Update () {
    for (int i = 0; i < m_checkBuff.Length; ++i)
    {
      float tRemainTime = m_buffScript.GetBuffRemainTime(m_checkBuff[i]);
      
      if (tRemainTime == 0f)
      {
        if (m_buffRoot[i].activeSelf)
        {
          m_buffRoot[i].SetActive(false);
          HOTween.Kill(m_buffIcon[i]);
          m_buffIndex.Remove(i);
        }
      }
      else
      {
        if (!m_buffIndex.Contains(i))
        {
          m_buffIndex.Add(i);
        }
      
        if (!m_buffRoot[i].activeSelf)
        {
          m_buffRoot[i].SetActive(true);
          m_buffIcon[i].alpha = 1f;
        }
      
        // The remaining value is used directly as the border's fill amount.
        m_timerBorder[i].fillAmount = tRemainTime;
      
        if (tRemainTime < 0.5f)
        {
          // The IsLinkedTo check prevents a new looping blink tween from starting every frame.
          if (!HOTween.IsLinkedTo(m_buffIcon[i]))
          {
            HOTween.To(m_buffIcon[i],
               0.4f,
               new TweenParms().Prop("alpha", 0.1f).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
          }
        }
        else if (HOTween.IsLinkedTo(m_buffIcon[i]))
        {
          HOTween.Kill(m_buffIcon[i]);
          m_buffIcon[i].alpha = 1f;
        }
      }
    }

    // Set position of the status icons
    for (int i = 0; i < m_buffIndex.Count; i++)
    {
      Transform gTrans = m_buffRoot[m_buffIndex[i]].transform;
      Vector3 gPos = gTrans.localPosition;
      // With wing visible before bubble, m_buffIndex is [2,0], so row 1 places wing at -55 and
      // bubble at 55.
      gPos.x = m_posTable[m_buffIndex.Count - 1, i];
      gTrans.localPosition = gPos;
    }
  }
}
