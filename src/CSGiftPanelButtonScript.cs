/*
 * Claims the linked row's gift by database id, or every gift when no row is linked.
 */
using UnityEngine;

public class CSGiftPanelButtonScript : MonoBehaviour
{
  public CSGiftItemScript m_giftItem;

  void OnClick ()
  {
    if (m_giftItem == null)
    {
      CSSendPacketScript.SendUseGifts();
    }
    else
    {
      CSSendPacketScript.SendUseGiftByIndex(m_giftItem.dbId);
    }
  }
}
