/*
 * Drives one in-game item button for a wing, bubble or magnet. Start shows the saved count or
 * greys the button out. A click works only while time runs, the player has started, stock remains
 * and no cooldown is active; it then asks the player's buff script for the matching buff. Only an
 * accepted buff is reported to the server as one item used, taken off the saved count and followed
 * by a cooldown. A refused buff plays a failure sound and costs nothing.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;

public class CSHUDItemUseScript : MonoBehaviour
{
  public CSGlobalDefineScript.ITEM_TYPE m_ItemType;
  public UILabel m_ItemCount;
  public UISprite m_BG;
  public UIButton m_Button;
  public UISprite m_Cooldown;
  
  protected CSSlidingScript m_SlidingScript;
  protected bool m_IsColdDown;

  // Use this for initialization
  void Start ()
  {
    GameObject tPlayerGo = GameObject.FindGameObjectWithTag("GamePlayer");
    if (tPlayerGo == null)
    {
      return;
    }
    m_SlidingScript = tPlayerGo.GetComponent<CSSlidingScript>();

    m_Cooldown.alpha = 1f;
    m_Cooldown.fillAmount = 0f;
    int tCount = CSSaveDataScript.m_ItemSaveArray[(int)m_ItemType].m_Count;
    if (tCount > 0)
    {
      m_ItemCount.text = tCount.ToString();
    }
    else if (this.gameObject.activeSelf)
    {
      DisableButton();
    }
    
    m_IsColdDown = false;
  }
  
  void OnClick()
  {
    // Clicks are ignored while the game is paused with timeScale 0.
    if (Time.timeScale <= 0)
    {
      return;
    }

    if (!m_SlidingScript.IsStart)
    {
      return;
    }

    if (CSSaveDataScript.m_ItemSaveArray[(int)m_ItemType].m_Count <= 0)
    {
      return;
    }

    if (m_IsColdDown)
    {
      return;
    }
    

    bool tAddBuffOK = false;
    switch(m_ItemType)
    {
      case CSGlobalDefineScript.ITEM_TYPE.ITEM_WING:
        tAddBuffOK = m_SlidingScript.BuffScript.AddBuff(CSBuffScript.BUFF_TYPE.WING, true);
        if (tAddBuffOK) CSFlurryEventHandler.Instance.Wing_Used();
        break;

      case CSGlobalDefineScript.ITEM_TYPE.ITEM_BUBBLE:
        tAddBuffOK = m_SlidingScript.BuffScript.AddBuff(CSBuffScript.BUFF_TYPE.BUBBLE, true);
        if (tAddBuffOK) CSFlurryEventHandler.Instance.Bubble_Used();
        break;

      case CSGlobalDefineScript.ITEM_TYPE.ITEM_MAGNETE:
        tAddBuffOK = m_SlidingScript.BuffScript.AddBuff(CSBuffScript.BUFF_TYPE.MAGNET, true);
        if (tAddBuffOK) CSFlurryEventHandler.Instance.Magnet_Used();
        break;
    }

    if (tAddBuffOK)
    {
      CSSendPacketScript.SendUpdateUserItem((int)CSGlobalDefineScript.UPDATE_ITEM_TYPE.USE, (int)m_ItemType, 1);
      CSSaveDataScript.m_ItemSaveArray[(int)m_ItemType].m_Count--;
      m_ItemCount.text = CSSaveDataScript.m_ItemSaveArray[(int)m_ItemType].m_Count.ToString();
      CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_BUFF);
          
      int tCount = CSSaveDataScript.m_ItemSaveArray[(int)m_ItemType].m_Count;
      if (tCount > 0)
      {
        m_ItemCount.text = tCount.ToString();
        
        m_Cooldown.color = Color.black;
        m_Cooldown.alpha = 0.5f;
        m_Cooldown.fillAmount = 1f;
        // The dark overlay's fill tweens down to zero, and ColdDownFinish runs at the end of the
        // tween.
        CSCommonFunctionScript.BlendingToZero(m_Cooldown, "fillAmount", 8, EaseType.Linear, ColdDownFinish);

        m_IsColdDown = true;
        m_Button.isEnabled = false;
      }
      else
      {
        // The last item greys the button out without a cooldown, since nothing is left to use.
        DisableButton();
      }
    }
    else
    {
      CSAudioManager.PlaySound((int)CSAudioManager.GAMEPLAY_SOUND.SFX_BUFF_FAIL);
    }
  }
  
  void ColdDownFinish()
  {
    m_IsColdDown = false;
    m_Button.isEnabled = true;
    m_Cooldown.color = Color.white;
    // Shows the full overlay in white and fades it out, marking the button as ready again.
    m_Cooldown.fillAmount = 1f;
    CSCommonFunctionScript.ColorTo(m_Cooldown, new Color(1f, 1f, 1f, 0f), 0.2f, EaseType.EaseOutSine);
  }
  
  void  DisableButton()
  {
    if (m_Button)
    {
      m_Button.isEnabled = false;
    }
    if (m_BG)
    {
      m_BG.color = Color.gray;
    }
    m_ItemCount.gameObject.SetActive(false);
  }
}
