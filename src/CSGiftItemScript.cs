/*
 * Fills one gift row in a list: it picks an icon sprite from the item type, shows the count, shows
 * the time left until 30 days after the reward time, and looks up a description by memo number.
 * The descriptions come from a static table that the DownloadMemoDescript coroutine fills from
 * tab-separated text. Rows that initialize before that table holds their memo show the raw memo
 * number instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CSGiftItemScript : MonoBehaviour
{
  /// <summary>
  /// Shared by every row, keyed by memo number, and filled only by DownloadMemoDescript.
  /// </summary>
  private static Dictionary<int, string> s_memoDescript = new Dictionary<int, string>();

  /// <summary>
  /// Database id of this gift; the panel button sends it to claim this one gift.
  /// </summary>
  public int dbId { get; set; }
  public UILabel m_giftDescript;

  public UISprite m_itemIcon;

  public UILabel m_itemCount;

  public UIButton m_giftButton;

  public UILabel m_remainTime;
  
  public void  Initialize(int id, int itemType, int itemId, int itemCount, string rewardtime, int memo)
  {
    dbId = id;

    switch (itemType)
    {
      case 1:
        m_itemIcon.spriteName = "UIItemWing";
        break;

      case 2:
        m_itemIcon.spriteName = "UIItemMegnete";
        break;

      case 3:
        m_itemIcon.spriteName = "UIItemBubble";
        break;
        
      case 4:
        m_itemIcon.spriteName = "UICOIN";
        break;

      case 5:
        m_itemIcon.spriteName = "UICHCoin";
        break;

      case 6:
        // The item id's last six digits minus one give the enum index, so 1000003 gives 3 - 1 = 2.
        CSDataBaseScript.CSBikiniData tBikiniData = CSDataBaseScript.instance.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)(itemId % 1000000 - 1));
        m_itemIcon.spriteName = tBikiniData.m_BikiniIconName;
        break;
    
      case 7:
        CSDataBaseScript.CSSwimringData tSwimRingData = CSDataBaseScript.instance.GetSwimringData((CSGlobalDefineScript.SWIMRING_TYPE)(itemId % 1000000 - 1));
        m_itemIcon.spriteName = tSwimRingData.m_SwimringIconName;
        break;
    }

    // Resizes the icon to the chosen sprite's inner size, so it must run after the sprite name is
    // set. An item type outside 1 to 7 keeps the prefab's sprite.
    m_itemIcon.transform.localScale = new Vector3(m_itemIcon.GetAtlasSprite().inner.width, m_itemIcon.GetAtlasSprite().inner.height, 0f);
  
    if (itemCount <= 0)
    {
      m_itemCount.gameObject.SetActive(false);
    }
    else
    {
      m_itemCount.gameObject.SetActive(true);
      m_itemCount.text = "x" + itemCount;
    }

    // Expiry is 30 days after rewardtime, which is parsed using the current culture's date format.
    DateTime checkTime = Convert.ToDateTime(rewardtime);
    checkTime = checkTime.AddDays(30);
    TimeSpan subTime = checkTime - DateTime.Now;

    float remainTime = (float)subTime.TotalDays;

    // At one day or more, the fractional day count goes to format 517. Below that, only the span's
    // Hours component goes to format 518, so 0.6 days shows as 14.
    if (remainTime >= 1)
    {
      m_remainTime.text = string.Format(CSLocalizedStringScript.GetString(517), remainTime);
    }
    else
    {
      m_remainTime.text = string.Format(CSLocalizedStringScript.GetString(518), subTime.Hours);
    }

    if (s_memoDescript.ContainsKey(memo))
    {
      m_giftDescript.text = s_memoDescript[memo];
    }
    else
    {
      m_giftDescript.text = memo.ToString();
    }
  }

  public static IEnumerator DownloadMemoDescript(string url)
  {
    // Cleared before the request completes, so rows built in the meantime fall back to the number.
    s_memoDescript.Clear();
    
    using (WWW www = new WWW(url))
    {
        yield return www;
        if (www.error != null)
        {
            Debug.LogWarning(www.error);
        }
        else
        {
          Debug.Log(www.text);

          char[] lineSeparator = new char[] { '\n', '\r' };
          char[] fieldSeparator = new char[] { '\t' };

          // Splitting on both '\n' and '\r' and removing empty entries handles either line ending.
          // Each line is a memo number, a tab and text; extra fields are ignored.
          string[] lines = www.text.Split(lineSeparator, StringSplitOptions.RemoveEmptyEntries);
          foreach (string line in lines)
          {
            string[] fields = line.Split(fieldSeparator);

            if (fields.Length >= 2)
            {
              // int.Parse throws on a non-numeric key and Add throws on a duplicate key, either of
              // which ends the coroutine with later lines unread.
              s_memoDescript.Add(int.Parse(fields[0]), fields[1]);
            }
          }
        }
    }
  }
}
