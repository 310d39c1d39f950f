using UnityEngine;

/// <summary>
/// Holds the widgets of one reward row, which SetRewardInfoList fills in by index.
/// </summary>
public class CSInviteRewardInfoScript : MonoBehaviour {

	public UISprite m_rewardIcon;
	public UILabel m_rewardContent;
	public UILabel m_inviteCount;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
