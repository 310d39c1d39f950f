/*
 * Builds request payloads for the server. Each static method fills a Hashtable with named fields
 * and hands it to CSConnectionScript.SendPacket together with a command name. Requests with no
 * arguments send an empty table. Field values come either from the parameters or from static state
 * in CSSaveDataScript, CSFacebookScript and SystemInfo, read at the moment of the call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CSSendPacketScript : MonoBehaviour {

	public CSSendPacketScript () {}

	public static void SendGetSysData()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getSysData",__data);
	}

	/// <summary>
	/// Chooses guest or social login by whether a Facebook ID is present. Both branches send the
	/// device identifier as uid, but only the social branch fills fid and token and sets snsflag to
	/// 1, while a guest sends empty strings and 0; ver and os are the fixed values 1 and 2.
	/// </summary>
	public static void SendLogin()
	{
		Hashtable __data = new Hashtable();
		__data.Add("ver",1);
		__data.Add("os",2);
		if (string.IsNullOrEmpty(CSFacebookScript.facebookID)){
			__data.Add("uid",SystemInfo.deviceUniqueIdentifier);
			__data.Add("fid",string.Empty);
			__data.Add("token",string.Empty);
			__data.Add("snsflag",0);//1: login by SNS, 0: login by guest
		}else{
			__data.Add("uid",SystemInfo.deviceUniqueIdentifier);
			__data.Add("fid",CSFacebookScript.facebookID);
			__data.Add("token",CSFacebookScript.accessToken);
			__data.Add("snsflag", 1);//1: login by SNS, 0: login by guest
		}
		CSConnectionScript.SendPacket("login",__data);
	}

	public static void SendGetUserItem()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getUserItem",__data);
	}

	public static void SendUpdateUserItem(int itemCategory,int itemType,int reduceCount)
	{
		// Packs category and type into one item ID as category times a million plus type plus one,
		// so type is zero-based; for example, category 3 and type 4 give 3000005, and type must
		// stay below 999999 to keep categories apart.
		int itemID = itemCategory * 1000000 + (itemType+1);
		Dictionary<int,int> dic = new Dictionary<int,int>();
		dic.Add(itemID,reduceCount);
		SendUpdateUserItem(dic);
	}

	/// <summary>
	/// Sends each dictionary entry as a table holding itemid and count inside the "data" array, in
	/// the dictionary's enumeration order; an empty dictionary sends an empty array.
	/// </summary>
	public static void SendUpdateUserItem(Dictionary<int,int> itemList)
	{
		ArrayList dataArray = new ArrayList();
		foreach(KeyValuePair<int,int> kp in itemList){
			Hashtable data = new Hashtable();
			data.Add("itemid",kp.Key);
			data.Add("count",kp.Value);
			dataArray.Add(data);
		}
		Hashtable __data = new Hashtable();
		__data.Add("data",dataArray);
		CSConnectionScript.SendPacket("updateUserItem",__data);
	}

	public static void SendGetUserData()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getUserData",__data);
	}

	/// <summary>
	/// Sends a snapshot of the coin totals, the tutorial flag and the angel roles from
	/// CSSaveDataScript as they stand at call time.
	/// </summary>
	public static void SendUpdateUserData()
	{
		//pack angel role data
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		// Builds a five-character role string with one digit per angel slot in index order: a slot
		// whose m_Count is -1 gives 1 and any other value gives 0, so counts -1, 3, -1, 0, 0 give
		// 10100. m_AngelSaveArray must hold at least five entries.
		for(int i=0;i<5;i++){
			bool isAvailable = (CSSaveDataScript.m_AngelSaveArray[i].m_Count==-1);
			sb.Append((isAvailable)? "1":"0");
		}
		string roleString = sb.ToString();
		//ccoin,gcoin,tutorial
		int ccoin = CSSaveDataScript.m_TotalChildhoodCoins;
		int gcoin = CSSaveDataScript.m_TotalCoins;
		int tutorial = CSSaveDataScript.m_tutorialCompleted;
		Hashtable __data = new Hashtable();
		//no change for name now
		__data.Add("name",string.Empty);
		__data.Add("ccoin",ccoin);
		__data.Add("gcoin",gcoin);
		__data.Add("tutorial",tutorial);
		__data.Add("role",roleString);
		CSConnectionScript.SendPacket("updateUserData",__data);
	}

	public static void SendGetScene()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getScene",__data);
	}

	public static void SendUpdateSceneFlag(int type, int number)
	{
		Hashtable __data = new Hashtable();
		__data.Add("type",type);
		__data.Add("number",number);
		CSConnectionScript.SendPacket("updateSceneFlag",__data);
	}

	public static void SendUpdateScore(int score, int number)
	{
		Hashtable __data = new Hashtable();
		__data.Add("score",score);
		__data.Add("number",number);
		CSConnectionScript.SendPacket("updateScore",__data);
	}

	public static void SendGetUserTask()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getUserTask",__data);

	}

	public static void SendUpdateTask(int type, uint taskId, int changeFlag)
	{
		Hashtable __data = new Hashtable();
		__data.Add("type",type);
		__data.Add("taskId",taskId);
		__data.Add("changeflag",changeFlag);
		CSConnectionScript.SendPacket("updateTask",__data);
	}

	public static void SendGetTaskReward(int type, int taskId)
	{
		Hashtable __data = new Hashtable();
		__data.Add("type",type);
		__data.Add("taskId",taskId);
		CSConnectionScript.SendPacket("getTaskReward",__data);
	}

	public static void SendGetUserFriends()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getUserFriends",__data);

	}

	public static void SendGetPassRank(int index)
	{
		Hashtable __data = new Hashtable();
		__data.Add("index",index);
		CSConnectionScript.SendPacket("getPassRank",__data);

	}

	public static void SendGetAN()
	{
		Hashtable __data = new Hashtable();
		__data.Add("gid",1);
		CSConnectionScript.SendPacket("getAN",__data);
	}

	public static void SendUseInvateCode(string code)
	{
		Hashtable __data = new Hashtable();
		__data.Add("code",code);
		CSConnectionScript.SendPacket("useInvateCode",__data);
	}

	public static void SendBuyItem(int sellId, int coinType)
	{
		//coinType
		//1 : cc coin
		//2 : gold coin
		Hashtable __data = new Hashtable();
		__data.Add("sellId",sellId);
		__data.Add("type",coinType);
		// Each purchase requests exactly one of the sell entry.
		__data.Add("count",1);
		CSConnectionScript.SendPacket("buyItem",__data);

	}

	public static void SendUpdateRole(int roleIndex, int itemId)
	{
		Hashtable __data = new Hashtable();
		__data.Add("index",roleIndex);
		__data.Add("itemId",itemId);
		CSConnectionScript.SendPacket("updateRole",__data);
	}

	public static void SendGetAlbum()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getAlbum",__data);
	}

	public static void SendUpdateAlbum(int suitId, int changeType)
	{
		Hashtable __data = new Hashtable();
		__data.Add("suitId",suitId);
		__data.Add("changetype",changeType);
		CSConnectionScript.SendPacket("updateAlbum",__data);
	}

	/// <summary>
	/// Passes the purchase fields through unchanged under short keys; the command name is
	/// iapVerify.
	/// </summary>
	public static void SendVerifyIAP(int type, string pid, int qua, string tid, string receipt,int cc,int gc)
	{
		Hashtable __data = new Hashtable();
		__data.Add("type",type);
		__data.Add("pid",pid);
		__data.Add("qua",qua);
		__data.Add("tid",tid);
		__data.Add("receipt",receipt);
		__data.Add("cc",cc);
		__data.Add("gc",gc);

		CSConnectionScript.SendPacket("iapVerify",__data);
	}

	public static void SendGetUserGiftList()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("getUserGiftList",__data);
	}

	/// <summary>
	/// Sends no arguments, unlike SendUseGiftByIndex, which names a single gift.
	/// </summary>
	public static void SendUseGifts()
	{
		Hashtable __data = new Hashtable();
		CSConnectionScript.SendPacket("useGifts",__data);
	}

	/// <summary>
	/// The dbid argument is sent under the key index.
	/// </summary>
	public static void SendUseGiftByIndex(int dbid)
	{
		Hashtable __data = new Hashtable();
		__data.Add("index",dbid);
		CSConnectionScript.SendPacket("useGiftbyIndex",__data);
	}
}
