using UnityEngine;

/// <summary>
/// The kind of a mission reward. Each kind is one shared instance, compared by reference; a
/// CSMissionInfo without a reward holds null.
/// </summary>
public class MISSION_REWARD
{
	public static readonly MISSION_REWARD ITEM = new MISSION_REWARD();
	public static readonly MISSION_REWARD SWIMRING = new MISSION_REWARD();
	public static readonly MISSION_REWARD BIKINI = new MISSION_REWARD();
	public static readonly MISSION_REWARD CHILDHOODCOIN = new MISSION_REWARD();
	public static readonly MISSION_REWARD COIN = new MISSION_REWARD();

	private MISSION_REWARD() {}
}
