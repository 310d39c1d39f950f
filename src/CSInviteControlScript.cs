/*
 * Runs the invite-code panel. It shows the player's own code and invite count, fills the reward
 * rows and submits a code typed by the player. The server's answer arrives through
 * CSReceivePacketScript.onUseInvateCodeCompleted, which is only subscribed while the panel is
 * enabled. FadeIn slides the panel in from x = -1500 and fades out whichever menu is current.
 * FadeOut slides it back, destroys it and brings back the main menu. A fade mask blocks the
 * buttons behind the panel while either slide runs. A small message popup scales in and out with
 * HOTween.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSInviteControlScript : MonoBehaviour {

	/// <summary>
	/// These three sections are stacked vertically by SetPartPosition, 380 units apart.
	/// </summary>
	public GameObject m_part1;
	public GameObject m_part2;
	public GameObject m_part3;
	public UILabel m_rewardContent;
	public UISprite m_rewardIcon;
	public UIInput m_inviteCodeField;
	public UILabel m_inviteCode;
	public UILabel m_inviteCount;
	/// <summary>
	/// Parent of the reward rows; SetRewardInfoList fills its CSInviteRewardInfoScript children in
	/// order.
	/// </summary>
	public Transform m_rewardInfoList;
	public GameObject m_rewardInfo;

	public Transform m_messageRoot;
	public UILabel m_messageText;
	public GameObject m_Notification;

	void OnEnable() {
		// The handler is added here and removed in OnDisable; otherwise the static event would
		// keep calling a disabled or destroyed panel.
		CSReceivePacketScript.onUseInvateCodeCompleted += OnUseInvateCodeCompleted;
	}

	void OnDisable() {
		CSReceivePacketScript.onUseInvateCodeCompleted -= OnUseInvateCodeCompleted;
	}

	void Start() {

		SetPartPosition();
		m_inviteCode.text = CSSaveDataScript.m_inviteCode;
		// The count is always shown out of a fixed 10.
		m_inviteCount.text = CSSaveDataScript.m_inviteCount.ToString() + "/10";
		SetRewardContent();
		SetRewardInfoList();
		m_messageRoot.gameObject.SetActive(false);
		// The panel starts off screen so that FadeIn can slide it into view.
		this.transform.localPosition = new Vector3(-1500.0f, 0.0f, 0.0f);
	}

	void OnUseInvateCodeCompleted(int result) {
		string message = null;
		// A result of 0 shows two strings joined by a newline; 2, 3 and 4 have their own strings,
		// and any other value, including 1, gets the default one.
		switch(result) {
		case 0:
			message = CSLocalizedStringScript.GetString(540) + "\n" + CSLocalizedStringScript.GetString(521);
			break;

		case 2:
			message = CSLocalizedStringScript.GetString(542);	//this code is current user's code
			break;
			
		case 3:
			message = CSLocalizedStringScript.GetString(543);	//this code is exists
			break;

		case 4:
			message = CSLocalizedStringScript.GetString(544);	//you already used invite code before
			break;

		default:
			message = CSLocalizedStringScript.GetString(541);	//invalid code
			break;
		}
		CSPanelControllerScript.ShowNotification(message);
		// Layout is redone after every result so the sections follow m_inviteFlag if it has
		// changed.
		SetPartPosition();
	}

	void SetPartPosition() {
		// With the flag at 1, part1 is hidden and parts 2 and 3 each move up one 380-unit slot.
		if(CSSaveDataScript.m_inviteFlag==1) {		//already used invite code
			m_part1.SetActive(false);
			m_part2.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			m_part3.transform.localPosition = new Vector3(0.0f, -380.0f, 0.0f);
		}else{
			m_part1.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			m_part2.transform.localPosition = new Vector3(0.0f, -380.0f, 0.0f);
			m_part3.transform.localPosition = new Vector3(0.0f, -760.0f, 0.0f);
		}
	}
	
	void FadeIn() {
		// Resetting to x = -1500 makes the slide always start off screen, even if a previous tween
		// left the panel elsewhere.
		this.transform.localPosition = new Vector3(-1500.0f, 0.0f, 0.0f);
		CSCommonFunctionScript.LocalMoveTo(this.transform,
		                                   Vector3.zero,
		                                   0.75f,
		                                   EaseType.EaseInOutQuad,
		                                   new TweenDelegate.TweenCallback(FadeInFinish),
		                                   0);
		//隱藏功能选单背后所有按钮不可用
		CSFadeMaskButtonScript.Enable(true);
		//Close the setting panel
		CSAccessoryButtonPanelControlScript.instance.FadeOutOption();
		
		//隐藏选单  
		switch (CSPanelControllerScript.MenuType)
		{
		// NONE and MAIN_MENU both fade out the main menu; the other menus are found by tag and
		// skipped if none exists, and any other menu type hides nothing.
		case CSPanelControllerScript.MENU_TYPE.NONE:
		case CSPanelControllerScript.MENU_TYPE.MAIN_MENU:
			CSMainMenuControlScript.instance.SendMessage("FadeOut");
			break;
		case CSPanelControllerScript.MENU_TYPE.THEME_MENU:
			{
				var menu = GameObject.FindGameObjectWithTag("StageMenu");
				if (menu != null)
					menu.SendMessage("FadeOut");
				break;
			}
			
		case CSPanelControllerScript.MENU_TYPE.LEVEL_MENU:
			{
				var menu = GameObject.FindGameObjectWithTag("LevelMenu");
				if (menu != null)
					menu.SendMessage("FadeOut");
				break;
			}
			
		case CSPanelControllerScript.MENU_TYPE.SELECT_MENU:
			{
				var menu = GameObject.FindGameObjectWithTag("CharacterSelectMenu");
				if (menu != null)
					menu.SendMessage("FadeOut");
				break;
			}
		}
	}
	
	void FadeInFinish() {
		//恢复功能选单背后按钮可用性
		CSFadeMaskButtonScript.Enable(false);
	}
	
	void FadeOut() {
		CSCommonFunctionScript.LocalMoveTo(this.transform,
		                                   new Vector3(-1500.0f, 0.0f, 0.0f),
		                                   0.5f,
		                                   EaseType.EaseInBack,
		                                   new TweenDelegate.TweenCallback(FadeOutFinish),
		                                   0);
		//隱藏功能选单背后所有按钮不可用
		CSFadeMaskButtonScript.Enable(true);
	}
	
	void FadeOutFinish() {
		//恢复功能选单背后按钮可用性
		CSFadeMaskButtonScript.Enable(false);
		// Destroy is deferred to the end of the frame, so the main-menu call below still runs.
		Destroy(this.gameObject);//銷毀自己
		CSPanelControllerScript.FadeInMainMenuBehind();
	}

	public void SetRewardContent() {
		m_rewardContent.text = CSLocalizedStringScript.GetString(521);
	}

	public void SetRewardInfoList() {
		List<CSDataBaseScript.CSInviteReward> inviteRewards = CSDataBaseScript.instance.m_inviteReward;
		CSInviteRewardInfoScript[] progress = m_rewardInfoList.GetComponentsInChildren<CSInviteRewardInfoScript>();

		// Rows and rewards are matched by index, so the reward list needs at least as many entries
		// as there are rows.
		for(int i = 0;
		    i < progress.Length; 
		    i++)
		{
			// The count label shows the reward's m_id.
			progress[i].m_inviteCount.text = inviteRewards[i].m_id.ToString();
			// Item types 1 to 6 are handled; a row with any other type keeps its prefab text and
			// icon.
			switch(inviteRewards[i].m_itemType) {
			case 1:	//wing
				progress[i].m_rewardContent.text = CSLocalizedStringScript.GetString(351) + " X " + inviteRewards[i].m_itemCount; 
				progress[i].m_rewardIcon.spriteName = "UIItemWing";
				break;

			case 2:	//magnet
				progress[i].m_rewardContent.text = CSLocalizedStringScript.GetString(355) + " X " + inviteRewards[i].m_itemCount; 
				progress[i].m_rewardIcon.spriteName = "UIItemMegnete";
				break;

			case 3:	//water bubble
				progress[i].m_rewardContent.text = CSLocalizedStringScript.GetString(353) + " X " + inviteRewards[i].m_itemCount;
				progress[i].m_rewardIcon.spriteName = "UIItemBubble";
				break;

			case 4:	//coin
				progress[i].m_rewardContent.text = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.COIN) + " X " + inviteRewards[i].m_itemCount;
				progress[i].m_rewardIcon.spriteName = "UICOIN";
				break;

			case 5:	//childhood coin
				progress[i].m_rewardContent.text = CSLocalizedStringScript.GetString(CSLocalizedStringScript.TITLE_ID.CHILDHOODCOIN) + " X " + inviteRewards[i].m_itemCount;
				progress[i].m_rewardIcon.spriteName = "UICHCoin";
				break;

			case 6:	//bikini
				CSDataBaseScript.CSBikiniData bikiniData = 
					CSDataBaseScript.instance.GetBikiniData((CSGlobalDefineScript.BIKINI_TYPE)(inviteRewards[i].m_itemId % 1000000 - 1));
				progress[i].m_rewardContent.text = bikiniData.m_BikiniNameCHT;
				progress[i].m_rewardIcon.spriteName = bikiniData.m_BikiniIconName;
				break;
			}
		}
	}

	public void GetReward() {
		// With an empty field no packet is sent; otherwise the result comes back through
		// OnUseInvateCodeCompleted.
		if(m_inviteCodeField.text.Length == 0) {
			ShowMessage(CSLocalizedStringScript.GetString(524));	//input invite code first
			return;
		}
		CSSendPacketScript.SendUseInvateCode(m_inviteCodeField.text);
	}

	public void ShowMessage(string message) {
		m_messageText.text = message;
		// The pop-in only plays when the message is hidden. If it is already showing, the text
		// changes, a running hide is stopped and the scale resets to full.
		if(!m_messageRoot.gameObject.activeSelf) {
			m_messageRoot.gameObject.SetActive(true);
			m_messageRoot.localScale = new Vector3(0.001f, 0.001f, 0.001f);
			// Any running tween on the popup is killed first so it cannot fight the new scale-in.
			HOTween.Kill(m_messageRoot);
			HOTween.To(m_messageRoot,
				   	   0.3f,
				       new TweenParms()
				       	.AutoKill(true)
				       	.Prop("localScale", new Vector3(1.0f, 1.0f, 1.0f))
				       	.Ease(EaseType.EaseOutBack));
		}
		else {
			HOTween.Kill(m_messageRoot);
			m_messageRoot.transform.localScale = Vector3.one;
		}
	}

	public void HideMessage() {
		// The popup is deactivated only in OnComplete, after the shrink finishes.
		if(m_messageRoot.gameObject.activeSelf) {
			HOTween.Kill(m_messageRoot);
			HOTween.To(m_messageRoot,
				   	   0.3f,
				       new TweenParms()
				       	.AutoKill(true)
				       	.Prop("localScale", new Vector3(0.001f, 0.001f, 0.001f))
				       	.Ease(EaseType.EaseInBack)
				       	.OnComplete(()=> {
						    m_messageRoot.gameObject.SetActive(false);
			}));
		}
	}
}
