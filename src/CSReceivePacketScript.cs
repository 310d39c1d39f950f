/*
 * Dispatches server replies, each named by a method string and carried as a Hashtable, to handlers
 * that copy their fields into CSSaveDataScript, into the gift list or into static completion
 * events. Awake on the first instance fills a static table that maps names to handlers.
 * HandlePacket, called from outside, looks up the name and runs the matching handler. Handlers
 * read each key only if it is present, parse numbers with int.Parse, and fall back to defaults
 * such as -1, 0 or empty text for missing fields. Replies carrying a result code either stop early
 * on a nonzero code or pass the code on through the events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The dispatch table is static and bound to the methods of whichever instance woke first, so
/// handlers run on that instance, including the coroutine started in ReceiveGetAN.
/// </summary>
public class CSReceivePacketScript : MonoBehaviour
{
    /// <summary>
    /// Maps the method name sent with a packet to its handler; shared by all instances and filled
    /// once. Keys are compared case-sensitively, so a name such as "useGiftbyIndex" must match the
    /// server's spelling exactly.
    /// </summary>
    private static Dictionary<string, Action<Hashtable>> s_methodPools = new Dictionary<string, Action<Hashtable>>();

    /// <summary>
    /// Static events raised after certain replies, only when they have subscribers; being static,
    /// they hold their listeners beyond any scene object until those listeners unsubscribe.
    /// </summary>
    public static event Action onGetSysDataCompleted;
    public static event Action onLoginCompleted;
    /// <summary>
    /// Argument is the reply's result code, or -1 when the reply has none.
    /// </summary>
    public static event Action<int> onUseInvateCodeCompleted;
    public static event Action<int> onGetPassRankCompleted;
    /// <summary>
    /// Arguments are the result code and the sellId echoed by the server, each -1 when absent.
    /// </summary>
    public static event Action<int, int> onBuyItemCompleted;
    /// <summary>
    /// Arguments are the result code and the taskId echoed by the server, each -1 when absent.
    /// </summary>
    public static event Action<int, int> onGetTaskRewardCompleted;
    /// <summary>
    /// Arguments are result, suitId and changetype, each -1 when absent.
    /// </summary>
    public static event Action<int, int, int> onUpdateAlbumCompleted;
    /// <summary>
    /// Arguments are iapvalid (0 when absent), the two coin amounts (-1 unless iapvalid is 1 and
    /// the key is present) and pid (empty text when absent).
    /// </summary>
    public static event Action<int, int, int, string> onIapVerifyCompleted;
    /// <summary>
    /// Raised by both gift-use replies, carrying their result code.
    /// </summary>
    public static event Action<int> onUseGiftCompleted;

    /// <summary>
    /// Fills the table only once. Dictionary.Add throws on a duplicate key, so without the Count
    /// guard a second instance waking would throw; with it, later instances leave the first
    /// instance's bindings in place.
    /// </summary>
    void Awake()
    {
        if (s_methodPools.Count > 0) {
            return;
        }
        
        s_methodPools.Add("getSysData", ReceiveGetSysData);
        s_methodPools.Add("login", ReceiveLogin);
        s_methodPools.Add("getUserItem", ReceiveGetUserItem);
        s_methodPools.Add("updateUserItem", ReceiveUpdateUserItem);
        s_methodPools.Add("getUserData", ReceiveGetUserData);
        s_methodPools.Add("updateUserData", ReceiveUpdateUserData);
        s_methodPools.Add("updatePlayerData", ReceiveUpdatePlayerData);
        s_methodPools.Add("getItem", ReceiveGetItem);
        s_methodPools.Add("getScene", ReceiveGetScene);
        s_methodPools.Add("updateSceneFlag", ReceiveUpdateSceneFlag);
        s_methodPools.Add("updateScore", ReceiveUpdateScore);
        s_methodPools.Add("getUserTask", ReceiveGetUserTask);
        s_methodPools.Add("updateTask", ReceiveUpdateTask);
        s_methodPools.Add("getTaskReward", ReceiveGetTaskReward);
        s_methodPools.Add("getUserFriends", ReceiveGetUserFriends);
        s_methodPools.Add("getPassRank", ReceiveGetPassRank);
        s_methodPools.Add("getAN", ReceiveGetAN);
        s_methodPools.Add("useInvateCode", ReceiveUseInvateCode);
        s_methodPools.Add("buyItem", ReceiveBuyItem);
        s_methodPools.Add("updateRole", ReceiveUpdateRole);
        s_methodPools.Add("getAlbum", ReceiveGetAlbum);
        s_methodPools.Add("updateAlbum", ReceiveUpdateAlbum);
        s_methodPools.Add("Lreward", ReceiveLreward);
        s_methodPools.Add("iapVerify", ReceiveIapVerify);
        s_methodPools.Add("getUserGiftList", ReceiveGetUserGiftList);
        s_methodPools.Add("useGifts", ReceiveUseGifts);
        s_methodPools.Add("useGiftbyIndex", ReceiveUseGiftByIndex);
        s_methodPools.Add("getNewGift", ReceiveGetNewGift);
    }

    /// <summary>
    /// Static entry point for an incoming reply. Until some instance has run Awake the table is
    /// empty, so every packet is only logged and dropped. Exceptions from a handler, such as a
    /// FormatException from int.Parse or an InvalidCastException from a field of the wrong type,
    /// reach the caller of this method.
    /// </summary>
    public static void HandlePacket(string method, Hashtable param)
    {
        if (!s_methodPools.ContainsKey(method)) {
            Debug.Log(method + "'s function not exist!");
            return;
        }
        s_methodPools[method](param);
    }


    /// <summary>
    /// Reads system settings from the nested sysVO table. Each field is optional, and
    /// onGetSysDataCompleted fires even when sysVO is missing, so the event alone does not show
    /// whether anything was stored.
    /// </summary>
    private void ReceiveGetSysData(Hashtable ht)
    {
        string key = "sysVO";
        if (ht.ContainsKey(key))
        {
            Hashtable data = (Hashtable)ht[key];
            
            key = "date";
            if (data.ContainsKey(key))
            {
                string strServerDate = data[key].ToString();
                // Convert.ToDateTime parses with the current culture, so the server's date text
                // must be in a form that culture accepts, or a FormatException is thrown.
                CSSaveDataScript.m_serverDate = Convert.ToDateTime(strServerDate);
            }

            key = "url";
            if (data.ContainsKey(key))
            {
                // The device's unique identifier is appended directly to the server URL, with no
                // separator between them.
                CSSaveDataScript.m_CouponUrl = data[key].ToString() + SystemInfo.deviceUniqueIdentifier;
            }

            key = "ver";
            if (data.ContainsKey(key))
            {
                int ver = int.Parse(data[key].ToString());
                // Any ver other than 1 shows a message box built from three localized strings; the
                // handler then goes on to read the remaining fields.
                if(ver != 1)
                {
                    CSEtceteraScript.MessageBox(CSLocalizedStringScript.GetString(384), CSLocalizedStringScript.GetString(385), CSLocalizedStringScript.GetString(382));
                }
            }

            key = "newcou";
            if (data.ContainsKey(key))
            {
                // Any nonzero number counts as true: "2" gives true and "0" gives false.
                CSSaveDataScript.m_newCoupon = int.Parse(data[key].ToString()) != 0;
            }
        }
        // Raised after whatever fields were present have been stored.
        if(onGetSysDataCompleted != null)
        {
            onGetSysDataCompleted();
        }

    }

    /// <summary>
    /// Restores roles, both coin balances, invite data and tutorial progress from userData. Unlike
    /// the get and update handlers it checks no result code, and onLoginCompleted fires whether or
    /// not userData was present.
    /// </summary>
    private void ReceiveLogin(Hashtable ht)
    {
        string key = "userData";
        if (ht.ContainsKey(key))
        {
            Hashtable userData = (Hashtable)ht[key];

            key = "uid";
            if (userData.ContainsKey(key))
            {
            }
            key = "snsflag";
            if (userData.ContainsKey(key))
            {
            }
            key = "name";
            if (userData.ContainsKey(key))
            {
            }
            key = "role";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreAngels(userData[key].ToString());
            }
            key = "ccoin";
            if (userData.ContainsKey(key))
            {
                // The coin values are parsed to int first, so a value outside the int range throws
                // OverflowException before anything is restored for that field.
                CSSaveDataScript.RestoreCCoins(int.Parse(userData[key].ToString()));
            }
            key = "gcoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreGCoins(int.Parse(userData[key].ToString()));
            }
            key = "ivcode";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteCode = userData[key].ToString();
            }
            key = "ivflag";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteFlag = int.Parse(userData[key].ToString());
            }
            key = "ivcounts";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteCount = int.Parse(userData[key].ToString());
            }
            key = "Lrflag";
            if (userData.ContainsKey(key))
            {
            }
            key = "tutorial";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreTutorial(int.Parse(userData[key].ToString()));
            }
        }
        if (onLoginCompleted != null)
        {
            onLoginCompleted();
        }
    }

    /// <summary>
    /// A nonzero result stops before anything is restored, and a missing result is treated as
    /// success. Covers the same fields as ReceiveLogin apart from the invite fields, and raises no
    /// event.
    /// </summary>
    private void ReceiveGetUserData(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
            // A non-numeric result throws here instead of counting as a failure.
            if(int.Parse(ht[key].ToString()) != 0)
            {
                return;
            }
        }
        
        key = "userData";
        if (ht.ContainsKey(key))
        {
            Hashtable userData = (Hashtable)ht[key];

            key = "uid";
            if (userData.ContainsKey(key))
            {
            }
            key = "snsflag";
            if (userData.ContainsKey(key))
            {
            }
            key = "name";
            if (userData.ContainsKey(key))
            {
            }
            key = "role";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreAngels(userData[key].ToString());
            }
            key = "ccoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreCCoins(int.Parse(userData[key].ToString()));
            }
            key = "gcoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreGCoins(int.Parse(userData[key].ToString()));
            }
            key = "tutorial";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreTutorial(int.Parse(userData[key].ToString()));
            }
        }
    }

    /// <summary>
    /// Same result rule as ReceiveGetUserData, but also restores the three invite fields, matching
    /// what ReceiveLogin stores.
    /// </summary>
    private void ReceiveUpdateUserData(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
            if (int.Parse(ht[key].ToString()) != 0)
            {
                return;
            }
        }

        key = "userData";
        if (ht.ContainsKey(key))
        {
            Hashtable userData = (Hashtable)ht[key];

            key = "uid";
            if (userData.ContainsKey(key))
            {
            }
            key = "snsflag";
            if (userData.ContainsKey(key))
            {
            }
            key = "name";
            if (userData.ContainsKey(key))
            {
            }
            key = "role";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreAngels(userData[key].ToString());
            }
            key = "ccoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreCCoins(int.Parse(userData[key].ToString()));
            }
            key = "gcoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreGCoins(int.Parse(userData[key].ToString()));
            }
            key = "ivcode";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteCode = userData[key].ToString();
            }
            key = "ivflag";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteFlag = int.Parse(userData[key].ToString());
            }
            key = "ivcounts";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteCount = int.Parse(userData[key].ToString());
            }
            key = "tutorial";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreTutorial(int.Parse(userData[key].ToString()));
            }
        }
    }

    /// <summary>
    /// Restores one item. RestoreItem runs only when both itemid and count are present, so a reply
    /// carrying only one of them changes nothing.
    /// </summary>
    private void ReceiveGetItem(Hashtable ht)
    {
        string key = "item";
        if (ht.ContainsKey(key))
        {
            Hashtable item = (Hashtable)ht[key];

            key = "id";
            if (item.ContainsKey(key))
            {
            }
            key = "userId";
            if (item.ContainsKey(key))
            {
            }
            key = "itemid";
            if (item.ContainsKey(key))
            {
                int itemId = int.Parse(item[key].ToString());
                // key is reused here, so after this block it holds "count" rather than "itemid";
                // any step added below must set key again first.
                key = "count";
                if (item.ContainsKey(key))
                {
                    int count = int.Parse(item[key].ToString());
                    CSSaveDataScript.RestoreItem(itemId, count);
                }
            }
        }
    }

    /// <summary>
    /// Reads the nested playerData table instead of userData, with no result check, and restores
    /// the same fields as ReceiveUpdateUserData.
    /// </summary>
    private void ReceiveUpdatePlayerData(Hashtable ht)
    {
        string key = "playerData";
        if (ht.ContainsKey(key))
        {
            Hashtable userData = (Hashtable)ht[key];

            key = "uid";
            if (userData.ContainsKey(key))
            {
            }
            key = "snsflag";
            if (userData.ContainsKey(key))
            {
            }
            key = "name";
            if (userData.ContainsKey(key))
            {
            }
            key = "role";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreAngels(userData[key].ToString());
            }
            key = "ccoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreCCoins(int.Parse(userData[key].ToString()));
            }
            key = "gcoin";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreGCoins(int.Parse(userData[key].ToString()));
            }
            key = "ivcode";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteCode = userData[key].ToString();
            }
            key = "ivflag";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteFlag = int.Parse(userData[key].ToString());
            }
            key = "ivcounts";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.m_inviteCount = int.Parse(userData[key].ToString());
            }
            key = "tutorial";
            if (userData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreTutorial(int.Parse(userData[key].ToString()));
            }
        }
    }

    /// <summary>
    /// Restores every item in the useritem array, in array order, under the same result rule as
    /// ReceiveGetUserData.
    /// </summary>
    private void ReceiveGetUserItem(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
            if (int.Parse(ht[key].ToString()) != 0)
            {
                return;
            }
        }

        key = "useritem";
        if (ht.ContainsKey(key))
        {
            ArrayList array = (ArrayList)ht[key];
            // The foreach casts each element to Hashtable, so an element of another type throws
            // InvalidCastException; items before it stay restored and those after it are not
            // reached.
            foreach (Hashtable data in array)
            {
                key = "id";
                if (data.ContainsKey(key))
                {
                }
                key = "userId";
                if (data.ContainsKey(key))
                {
                }
                key = "itemid";
                if (data.ContainsKey(key))
                {
                    int itemId = int.Parse(data[key].ToString());
                    key = "count";
                    if (data.ContainsKey(key))
                    {
                        int count = int.Parse(data[key].ToString());
                        CSSaveDataScript.RestoreItem(itemId, count);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Being registered keeps HandlePacket from logging this reply as unknown; saved data stays as
    /// it is.
    /// </summary>
    private void ReceiveUpdateUserItem(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
    }

    /// <summary>
    /// Restores scene flags and per-track scores from scenedata; a result code, if present, does
    /// not stop it.
    /// </summary>
    private void ReceiveGetScene(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
        key = "scenedata";
        if(ht.ContainsKey(key))
        {
            Hashtable sceneData = (Hashtable)ht[key];

            key = "id";
            if (sceneData.ContainsKey(key))
            {
            }
            key = "uid";
            if (sceneData.ContainsKey(key))
            {
            }
            key = "flag";
            if (sceneData.ContainsKey(key))
            {
                CSSaveDataScript.RestoreScenes(sceneData[key].ToString());
            }
            // Server keys are numbered from 1 with at least two digits, while RestoreSceneScore
            // takes a zero-based index: i = 0 reads "score01" and i = 9 reads "score10". Tracks
            // whose key is missing are skipped, so RestoreSceneScore is not called for them.
            for (int i = 0; i < CSGlobalDefineScript.TRACK_COUNT; i++ )
            {
                key = string.Format("score{0:00}", i + 1);
                if (sceneData.ContainsKey(key))
                {
                    CSSaveDataScript.RestoreSceneScore(i, int.Parse(sceneData[key].ToString()));
                }
            }
        }
    }

    private void ReceiveUpdateSceneFlag(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
    }

    private void ReceiveUpdateScore(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
    }

    /// <summary>
    /// Collects the three task strings and the weekly flag, defaulting missing ones to empty text
    /// or 0, then hands all four to RestoreMission in one call. The call happens whenever userTask
    /// is present, even if every field inside it is missing.
    /// </summary>
    private void ReceiveGetUserTask(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
        key = "userTask";
        if (ht.ContainsKey(key))
        {
            Hashtable userTask = (Hashtable)ht[key];

            key = "id";
            if (userTask.ContainsKey(key))
            {
            }
            key = "uid";
            if (userTask.ContainsKey(key))
            {
            }
            string newbietask = string.Empty;
            string dailytask = string.Empty;
            string challengetask = string.Empty;
            int weeklytaskflag = 0;
            key = "newbietask";
            if (userTask.ContainsKey(key))
            {
                newbietask = userTask[key].ToString();
            }
            key = "dailytask";
            if (userTask.ContainsKey(key))
            {
                dailytask = userTask[key].ToString();
            }
            key = "challengetask";
            if (userTask.ContainsKey(key))
            {
                challengetask = userTask[key].ToString();
            }
            key = "weeklytaskflag";
            if (userTask.ContainsKey(key))
            {
                weeklytaskflag = int.Parse(userTask[key].ToString());
            }
            CSSaveDataScript.RestoreMission(newbietask, dailytask, challengetask, weeklytaskflag);
        }
    }

    private void ReceiveUpdateTask(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
    }

    /// <summary>
    /// Listeners get -1 for any field the server left out, and the event fires whatever the result
    /// is; nothing is stored here.
    /// </summary>
    private void ReceiveGetTaskReward(Hashtable ht)
    {
        int result = -1;
        int taskId = -1;

        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }
        key = "taskId";
        if (ht.ContainsKey(key))
        {
            taskId = int.Parse(ht[key].ToString());
        }

        if (onGetTaskRewardCompleted != null)
        {
            onGetTaskRewardCompleted(result, taskId);
        }
    }

    private void ReceiveGetUserFriends(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
            if (int.Parse(ht[key].ToString()) != 0)
            {
                return;
            }
        }

        key = "userFriends";
        if (ht.ContainsKey(key))
        {
            Hashtable userFriends = (Hashtable)ht[key];

            key = "id";
            if (userFriends.ContainsKey(key))
            {
            }
            key = "uid";
            if (userFriends.ContainsKey(key))
            {
            }
            key = "friends";
            if (userFriends.ContainsKey(key))
            {
            }
        }
    }

    /// <summary>
    /// Ranking entries are stored only when result is 0. A missing result counts as -1, which is
    /// failure, unlike the handlers that treat a missing result as success. The event fires with
    /// the result either way.
    /// </summary>
    private void ReceiveGetPassRank(Hashtable ht)
    {
        int result = -1;
        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }
        if(result == 0)
        {
            // idx defaults to 0 when the reply has no index, so such a ranking is stored under
            // index 0.
            int idx = 0;
            key = "index";
            if (ht.ContainsKey(key))
            {
                idx = int.Parse(ht[key].ToString());
            }
            key = "passRank";
            if (ht.ContainsKey(key))
            {
                // Entries keep the server's order. An entry missing userId or score is stored with
                // an empty id or 0 instead of being skipped, so {score:"120"} becomes ("", 120).
                List<KeyValuePair<string, int>> arrRank = new List<KeyValuePair<string, int>>();
                ArrayList array = (ArrayList)ht[key];
                foreach (Hashtable data in array)
                {
                    string userId = string.Empty;
                    int score = 0;
                    key = "userId";
                    if (data.ContainsKey(key))
                    {
                        userId = data[key].ToString();
                    }
                    key = "score";
                    if (data.ContainsKey(key))
                    {
                        score = int.Parse(data[key].ToString());
                    }
                    arrRank.Add(new KeyValuePair<string, int>(userId, score));
                }
                // An empty passRank array still calls RestoreFirendScore, with an empty list.
                CSSaveDataScript.RestoreFirendScore(idx, arrRank);
            }
        }
        if (onGetPassRankCompleted != null)
        {
            onGetPassRankCompleted(result);
        }
    }

    /// <summary>
    /// Stores the announcement count and URL, then starts a download for the data field.
    /// StartCoroutine ties the download to this component, so it stops if the GameObject is
    /// deactivated or the component is destroyed.
    /// </summary>
    private void ReceiveGetAN(Hashtable ht)
    {
        string key = "cnt";
        if(ht.ContainsKey(key))
        {
            CSSaveDataScript.m_AnnounceCount = int.Parse(ht[key].ToString());
        }
        key = "url";
        if (ht.ContainsKey(key))
        {
            CSSaveDataScript.m_AnnounceUrl = ht[key].ToString() + 1;
        }
        key = "data";
        if (ht.ContainsKey(key))
        {
            StartCoroutine(CSGiftItemScript.DownloadMemoDescript(ht[key].ToString()));
        }
    }

    /// <summary>
    /// Forwards only the result code, -1 when absent; nothing is stored here.
    /// </summary>
    private void ReceiveUseInvateCode(Hashtable ht)
    {
        int result = -1;
        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }

        if(onUseInvateCodeCompleted != null)
        {
            onUseInvateCodeCompleted(result);
        }
    }

    /// <summary>
    /// Forwards result and sellId, each -1 when absent; nothing is stored here.
    /// </summary>
    private void ReceiveBuyItem(Hashtable ht)
    {
        int result = -1;
        int sellId = -1;

        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }
        key = "sellId";
        if (ht.ContainsKey(key))
        {
            sellId = int.Parse(ht[key].ToString());
        }

        if (onBuyItemCompleted != null)
        {
            onBuyItemCompleted(result, sellId);
        }
    }

    private void ReceiveUpdateRole(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
        }
    }

    /// <summary>
    /// Restores the collected album flags from albumFlag under the same result rule as
    /// ReceiveGetUserData, and raises no event.
    /// </summary>
    private void ReceiveGetAlbum(Hashtable ht)
    {
        string key = "result";
        if (ht.ContainsKey(key))
        {
            if (int.Parse(ht[key].ToString()) != 0)
            {
                return;
            }
        }

        key = "userAlbum";
        if (ht.ContainsKey(key))
        {
            Hashtable userAlbum = (Hashtable)ht[key];

            key = "id";
            if (userAlbum.ContainsKey(key))
            {
            }
            key = "uid";
            if (userAlbum.ContainsKey(key))
            {
            }
            key = "albumFlag";
            if (userAlbum.ContainsKey(key))
            {
                CSSaveDataScript.RestoreCollect(userAlbum[key].ToString());
            }
        }
    }

    /// <summary>
    /// Forwards result, suitId and changetype, each -1 when absent, without storing anything.
    /// </summary>
    private void ReceiveUpdateAlbum(Hashtable ht)
    {
        int result = -1;
        int suitId = -1;
        int changetype = -1;

        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }
        key = "suitId";
        if (ht.ContainsKey(key))
        {
            suitId = int.Parse(ht[key].ToString());
        }
        key = "changetype";
        if (ht.ContainsKey(key))
        {
            changetype = int.Parse(ht[key].ToString());
        }

        if (onUpdateAlbumCompleted != null)
        {
            onUpdateAlbumCompleted(result, suitId, changetype);
        }
    }

    /// <summary>
    /// Restores the login reward value only when the Lreward key is present; otherwise nothing
    /// happens.
    /// </summary>
    private void ReceiveLreward(Hashtable ht)
    {
        string key = "Lreward";
        if(ht.ContainsKey(key))
        {
            int Lreward = int.Parse(ht[key].ToString());
            CSSaveDataScript.RestoreLoginReward(Lreward);
        }
    }

    /// <summary>
    /// Reads the coin amounts only when iapvalid is exactly 1, so for any other value cc and gc
    /// stay -1 even if the reply carries them. pid is read in every case, and the event fires in
    /// every case.
    /// </summary>
    private void ReceiveIapVerify(Hashtable ht)
    {
        int isCorrectIap = 0;
        int cc = -1;
        int gc = -1;
        string pid = string.Empty;

        string key = "iapvalid";
        if (ht.ContainsKey(key))
        {
            isCorrectIap = int.Parse(ht[key].ToString());
        }
        if(isCorrectIap == 1)
        {
            key = "cc";
            if(ht.ContainsKey(key))
            {
                cc = int.Parse(ht[key].ToString());
            }
            key = "gc";
            if(ht.ContainsKey(key))
            {
                gc = int.Parse(ht[key].ToString());
            }
        }
        key = "pid";
        if (ht.ContainsKey(key))
        {
            pid = ht[key].ToString();
        }

        if(onIapVerifyCompleted != null)
        {
            onIapVerifyCompleted(isCorrectIap, cc, gc, pid);
        }
    }

    private void ReceiveGetUserGiftList(Hashtable ht)
    {
        // The reply is the whole list, so it replaces what an earlier login left.
        CSGiftListScript.ClearGiftData();
        ParseGiftData(ht);
    }

    /// <summary>
    /// Result 0 clears the whole local gift list and shows one localized notice. Any other result,
    /// including a missing one (-1), leaves the list as it is and shows a different notice.
    /// Listeners hear the result after the notice.
    /// </summary>
    private void ReceiveUseGifts(Hashtable ht)
    {
        int result = -1;
        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }

        // Clearing everything matches a reply that reports all gifts used at once; the single-gift
        // reply below removes one entry instead.
        if (result == 0)
        {
            CSGiftListScript.ClearGiftData();
            CSPanelControllerScript.ShowNotification(CSLocalizedStringScript.GetString(515));
        }
        else
        {
            CSPanelControllerScript.ShowNotification(CSLocalizedStringScript.GetString(516));
        }
        if (onUseGiftCompleted != null)
        {
            onUseGiftCompleted(result);
        }
    }

    /// <summary>
    /// On success removes one gift at the index the server echoes; if index is missing, -1 is
    /// passed to RemoveGiftData. Only failure shows a notice here, and onUseGiftCompleted fires in
    /// both cases after the list has changed.
    /// </summary>
    private void ReceiveUseGiftByIndex(Hashtable ht)
    {
        int result = -1;
        int index = -1;

        string key = "result";
        if (ht.ContainsKey(key))
        {
            result = int.Parse(ht[key].ToString());
        }
        if (result == 0)
        {
            key = "index";
            if (ht.ContainsKey(key))
            {
                index = int.Parse(ht[key].ToString());
            }
            CSGiftListScript.RemoveGiftData(index);
        }
        else
        {
            CSPanelControllerScript.ShowNotification(CSLocalizedStringScript.GetString(516));
        }
        if (onUseGiftCompleted != null)
        {
            onUseGiftCompleted(result);
        }
    }

    /// <summary>
    /// Adds the listed gifts to those already held; unlike ReceiveGetUserGiftList it does not clear
    /// the list first.
    /// </summary>
    private void ReceiveGetNewGift(Hashtable ht)
    {
        ParseGiftData(ht);
    }

    /// <summary>
    /// Appends one gift per element of the list array, in array order; a reply without list adds
    /// nothing. Numeric fields default to 0 and rewardtime to empty text when absent, so {id:"7",
    /// count:"3"} is added as id 7, count 3, with every other field 0 or empty.
    /// </summary>
    private void ParseGiftData(Hashtable ht)
    {
        string key = "list";
        if (ht.ContainsKey(key))
        {
            ArrayList array = (ArrayList)ht[key];

            // Each element is cast to Hashtable. An element of the wrong type or a number that
            // cannot be parsed throws midway, and the gifts before it stay added.
            foreach (Hashtable tb in array)
            {
                int id = 0;
                int uid = 0;
                int type = 0;
                int value = 0;
                int count = 0;
                string rewardtime = string.Empty;
                int memo = 0;

                key = "id";
                if (tb.ContainsKey(key))
                {
                    id = int.Parse(tb[key].ToString());
                }
                key = "uid";
                if (tb.ContainsKey(key))
                {
                    uid = int.Parse(tb[key].ToString());
                }
                key = "type";
                if (tb.ContainsKey(key))
                {
                    type = int.Parse(tb[key].ToString());
                }
                key = "value";
                if (tb.ContainsKey(key))
                {
                    value = int.Parse(tb[key].ToString());
                }
                key = "count";
                if (tb.ContainsKey(key))
                {
                    count = int.Parse(tb[key].ToString());
                }
                key = "rewardtime";
                if (tb.ContainsKey(key))
                {
                    // rewardtime is passed on as raw text and is not parsed here.
                    rewardtime = tb[key].ToString();
                }
                key = "memo";
                if (tb.ContainsKey(key))
                {
                    memo = int.Parse(tb[key].ToString());
                }

                CSGiftListScript.AddGiftData(id, uid, type, value, count, rewardtime, memo);
            }
        }
    }
}
