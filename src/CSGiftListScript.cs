/*
 * Holds the pending gifts in a static list and builds the gift panel from it. Static methods add,
 * clear or remove gift data and refresh the gift notification, so they work even when no panel
 * exists; removing a gift also shows a reward popup for it. While the panel is enabled it listens
 * for the use-gift result. On success, Refresh destroys the existing rows and creates one
 * CSGiftItemScript row per list entry, each placed one offset step further along.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSGiftListScript : MonoBehaviour
{
  /// <summary>
  /// Set in Awake and cleared in OnDestroy, so instance is null whenever no panel is alive.
  /// </summary>
  static private CSGiftListScript s_instance = null;
  static public List<CSGiftData> s_giftDataList = new List<CSGiftData>();

  public static int totalGift
  {
    get { return s_giftDataList.Count; }
  }

  public GameObject m_giftItem;
  public Vector3 m_firstpos;
  public Vector3 m_offset;
  public UIButton m_getAllButton;

  /// <summary>
  /// Record of one gift: itemtype selects the icon and name, and itemvalue is read only for types 6
  /// and 7.
  /// </summary>
  public class CSGiftData
  {
    public int id { get; set; }
    public int uid { get; set; }
    public int itemtype { get; set; }               
    public int itemvalue { get; set; }
    public int count { get; set; }
    public string rewardtime { get; set; }
    public int memo { get; set; }
  }
  
  public static CSGiftListScript instance
  {
    get
    {
      return s_instance;
    }
  }
  
  static public void AddGiftData(int id, int uid, int itemtype, int itemvalue, int count, string rewardtime, int memo)
  {
    CSGiftData TGiftData = new CSGiftData()
    {
      id = id,
      uid =  uid,
      itemtype = itemtype,               
      itemvalue = itemvalue,
      count = count,
      rewardtime = rewardtime,
      memo = memo,
    };
    s_giftDataList.Add(TGiftData);
    CSAccessoryButtonPanelControlScript.RefreshGiftNotification();
  }

  static public void ClearGiftData()
  {
    s_giftDataList.Clear();
    CSAccessoryButtonPanelControlScript.RefreshGiftNotification();
  }

  /// <summary>
  /// Searches linearly for the first entry with this id. An unknown id does nothing, and only one
  /// entry is removed even if ids repeat.
  /// </summary>
  static public void RemoveGiftData(int id)
  {
    for (int i = 0; i < s_giftDataList.Count; i++)
    {
      if (s_giftDataList[i].id == id)
      {
        string iconName = null;
        string desc = null;
        // Matches the icon choice in CSGiftItemScript.Initialize and adds a name. An unlisted type
        // leaves both values null when they reach the popup.
        switch (s_giftDataList[i].itemtype)
        {
          case 1:
            iconName = "UIItemWing";
            desc = CSLocalizedStringScript.GetString(482);
            break;

          case 2:
            iconName = "UIItemMegnete";
            desc = CSLocalizedStringScript.GetString(480);
            break;

          case 3:
            iconName = "UIItemBubble";
            desc = CSLocalizedStringScript.GetString(478);
            break;

          case 4:
            iconName = "UICOIN";
            desc = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.COIN);
            break;

          case 5:
            iconName = "UICHCoin";
            desc = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.CHILDHOODCOIN);
            break;

          case 6:
            CSDataBaseScript.CSBikiniData tBikiniData = CSDataBaseScript.instance.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)(s_giftDataList[i].itemvalue % 1000000 - 1));
            iconName = tBikiniData.m_BikiniIconName;
            desc = tBikiniData.m_BikiniNameCHT;
            break;

          case 7:
            CSDataBaseScript.CSSwimringData tSwimRingData = CSDataBaseScript.instance.GetSwimringData((CSGlobalDefineScript.SWIMRING_TYPE)(s_giftDataList[i].itemvalue % 1000000 - 1));
            iconName = tSwimRingData.m_SwimringIconName;
            desc = tSwimRingData.m_SwimringNameCHT;
            break;
        }

        // The popup reads the entry's count, so this call must come before RemoveAt.
        CSPanelControllerScript.ShowRewardNotification(iconName, s_giftDataList[i].count, desc);

        // Returning right after the removal means the loop never continues over the shifted
        // indices.
        s_giftDataList.RemoveAt(i);
        CSAccessoryButtonPanelControlScript.RefreshGiftNotification();
        return;
      }
    }
  }

  void Awake()
  {
    s_instance = this;
  }

  void OnDestroy()
  {
    s_instance = null;
  }

  /// <summary>
  /// Subscribing in OnEnable and unsubscribing in OnDisable means only an enabled panel handles
  /// results.
  /// </summary>
  void OnEnable()
  {
    CSReceivePacketScript.onUseGiftCompleted += OnUseGiftCompleted;
  }

  void OnDisable()
  {
    CSReceivePacketScript.onUseGiftCompleted -= OnUseGiftCompleted;
  }

  // Use this for initialization
  void Start ()
  {
    Refresh();
  }

  void OnUseGiftCompleted(int result)
  {
    // Only a result of 0 rebuilds the rows; any other result leaves them as they are.
    if (result == 0)
    {
      Refresh();
    }
  }

  public void Refresh()
  {
    CSGiftItemScript[] oldGiftItems = GetComponentsInChildren<CSGiftItemScript>();
    foreach (CSGiftItemScript oldGiftItem in oldGiftItems)
    {
      // Destroy takes effect at the end of the frame, so old and new rows briefly exist together.
      Destroy(oldGiftItem.gameObject);
    }

    int i = 0;
    i = 0;
    for (; i < s_giftDataList.Count; i++)
    {
      CSGiftData tGiftItemData = s_giftDataList[i];
      
      GameObject pCachedGameObj = Instantiate(m_giftItem) as GameObject;
      pCachedGameObj.transform.parent = transform;

      // Row i sits at m_firstpos + i * m_offset; with an offset of (0,-100,0), the third row (i =
      // 2) is 200 below the first.
      pCachedGameObj.transform.localPosition = m_firstpos + (m_offset * i);
      pCachedGameObj.transform.localScale = Vector3.one;

      CSGiftItemScript giftItemScript = pCachedGameObj.GetComponent<CSGiftItemScript>();
      giftItemScript.Initialize(tGiftItemData.id, tGiftItemData.itemtype, tGiftItemData.itemvalue, tGiftItemData.count, tGiftItemData.rewardtime, tGiftItemData.memo);
    }

    BoxCollider gBoxCollider = GetComponent<BoxCollider>();
    if (gBoxCollider)
    {
      // i ends equal to the row count, so the collider grows by twice the offset per row over a
      // 700 by 600 base. Three rows with a y offset of -100 give a height of 600 + 100*3*2 = 1200.
      gBoxCollider.size = new Vector3(Mathf.Abs(m_offset.x) * i * 2f + 700f, Mathf.Abs(m_offset.y) * i * 2f + 600f, 0f);
    }

    // The get-all button is usable only while gifts remain.
    m_getAllButton.isEnabled = s_giftDataList.Count > 0;
  }
}
