/*
 * Holds method-name strings for server packets, the same kind of string that SendPacket takes as
 * its method argument and that arrives with received data.
 */
using UnityEngine;

public class PacketMethod {
	/// <summary>
	/// Being const, each value is copied into calling code at compile time, so changing one
	/// requires rebuilding every assembly that uses it.
	/// </summary>
	public const string getSysData = "getSysData";
	public const string login = "login";
	public const string getUserItem = "getUserItem";
	public const string updateUserItem = "updateUserItem";
	public const string getUserData = "getUserData";
	public const string updateUserData = "updateUserData";
	public const string updatePlayerData = "updatePlayerData";
	public const string getItem = "getItem";
	public const string getScene = "getScene";
	public const string updateSceneFlag = "updateSceneFlag";
	public const string updateScore = "updateScore";
	public const string getUserTask = "getUserTask";
	public const string updateTask = "updateTask";
	public const string getTaskReward = "getTaskReward";
	public const string getUserFriends = "getUserFriends";
	public const string getPassRank = "getPassRank";
	public const string getAN = "getAN"; 
	public const string useInvateCode = "useInvateCode";
	public const string iapVerify = "iapVerify";
	public const string buyItem = "buyItem";
	public const string updateRole = "updateRole";
	public const string getAlbum = "getAlbum";
	public const string updateAlbum = "updateAlbum";
	public const string Lreward = "Lreward";
	
	public const string getUserGiftList = "getUserGiftList";
	public const string useGifts = "useGifts";
	public const string useGiftbyIndex = "useGiftbyIndex";
	public const string getNewGift = "getNewGift";
}
