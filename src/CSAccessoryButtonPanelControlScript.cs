/*
 * Slides the menu's accessory buttons on and off screen and keeps the mission and gift badges in
 * step with game state. Each FadeIn method activates its buttons and tweens them vertically to a
 * resting height. Each FadeOut method tweens them past the screen edge and deactivates them when
 * the move finishes; x is kept as it is. The live instance is published through a static property,
 * so other code can refresh the badges through RefreshMissionNotification and
 * RefreshGiftNotification without holding a reference. Start refreshes both badges, locks most
 * buttons while the tutorial is unfinished, and hides the buttons that a later FadeIn call brings
 * in.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSAccessoryButtonPanelControlScript : MonoBehaviour
{
	/// <summary>
	/// Resting local y for the option, invite, gift and mission buttons; their fade-outs send them
	/// down to -200.
	/// </summary>
	protected float m_LBFadeInYPosition = 60.0f;
	/// <summary>
	/// Resting local y for the back button, which fades out upward to 200.
	/// </summary>
	protected float m_LTFadeInYPosition = 10.0f;
	/// <summary>
	/// Resting local y shared by both coin buttons, which fade out upward to 200.
	/// </summary>
	protected float m_RTFadeInYPosition = -40.0f;

	public	GameObject	m_OptionButton;
	public	GameObject	m_BackButton;
	
	public	GameObject	m_ChildhoodCoinButton;
	public	GameObject	m_GameCoinButton;
	public	GameObject	m_MissionButton;
	public	GameObject	m_MissionNotification;
	public	GameObject	m_InviteButton;
	public	GameObject	m_GiftButton;
	/// <summary>
	/// Badge and count label, both set only by UpdateGiftNotification.
	/// </summary>
	public  GameObject	m_GiftNotification;
	public  UILabel     m_GiftCount;


	public	void		FadeInOption ( )
	{
		m_OptionButton.gameObject.SetActive ( true );
		// Kill stops any tween still running on this transform, so a half-finished fade-out does
		// not keep moving the button against this fade-in. The same Kill-then-move pattern comes
		// before every move in this class.
		HOTween.Kill ( m_OptionButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_OptionButton.transform, new Vector3 ( m_OptionButton.transform.localPosition.x, m_LBFadeInYPosition, 0.0f), 0.75f, EaseType.EaseOutQuad );
		
		m_InviteButton.gameObject.SetActive ( true );
		HOTween.Kill ( m_InviteButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_InviteButton.transform, new Vector3 ( m_InviteButton.transform.localPosition.x, m_LBFadeInYPosition, 0.0f), 0.75f, EaseType.EaseOutQuad );

		m_GiftButton.gameObject.SetActive ( true );
		HOTween.Kill ( m_GiftButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_GiftButton.transform, new Vector3 ( m_GiftButton.transform.localPosition.x, m_LBFadeInYPosition, 0.0f), 0.75f, EaseType.EaseOutQuad );
	}

	public	void		FadeOutOption ( )
	{
		HOTween.Kill ( m_OptionButton.transform );
		// The deactivate delegate runs when the move finishes, so the button stays visible while
		// it slides down to -200.
		CSCommonFunctionScript.LocalMoveTo ( m_OptionButton.transform, new Vector3 ( m_OptionButton.transform.localPosition.x, -200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_OptionButton.gameObject.SetActive ( false ); } );
		
		HOTween.Kill ( m_InviteButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_InviteButton.transform, new Vector3 ( m_InviteButton.transform.localPosition.x, -200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_InviteButton.gameObject.SetActive ( false ); } );

		HOTween.Kill ( m_GiftButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_GiftButton.transform, new Vector3 ( m_GiftButton.transform.localPosition.x, -200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_GiftButton.gameObject.SetActive ( false ); } );
	}
	
	public	void		FadeInBack ( )
	{
		m_BackButton.gameObject.SetActive ( true );
		HOTween.Kill ( m_BackButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_BackButton.transform, new Vector3 ( m_BackButton.transform.localPosition.x, m_LTFadeInYPosition , 0.0f), 0.75f, EaseType.EaseOutQuad );
	}

	public	void		FadeOutBack ( )
	{
		HOTween.Kill ( m_BackButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_BackButton.transform, new Vector3 ( m_BackButton.transform.localPosition.x, 200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_BackButton.gameObject.SetActive ( false ); } );
	}
		
	public	void		FadeInDiamond ( )
	{
		m_ChildhoodCoinButton.SetActive ( true );
		HOTween.Kill ( m_ChildhoodCoinButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_ChildhoodCoinButton.transform, new Vector3 ( m_ChildhoodCoinButton.transform.localPosition.x, m_RTFadeInYPosition, 0.0f), 0.75f, EaseType.EaseOutQuad );
	}

	public	void		FadeOutDiamond ( )
	{
		HOTween.Kill ( m_ChildhoodCoinButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_ChildhoodCoinButton.transform, new Vector3 ( m_ChildhoodCoinButton.transform.localPosition.x, 200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_ChildhoodCoinButton.gameObject.SetActive ( false ); } );
	}

	public	void		FadeInCoin ( )
	{
		m_GameCoinButton.gameObject.SetActive ( true );
		HOTween.Kill ( m_GameCoinButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_GameCoinButton.transform, new Vector3 ( m_GameCoinButton.transform.localPosition.x, m_RTFadeInYPosition, 0.0f), 0.75f, EaseType.EaseOutQuad );
	}

	public	void		FadeOutCoin ( )
	{
		HOTween.Kill ( m_GameCoinButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_GameCoinButton.transform, new Vector3 ( m_GameCoinButton.transform.localPosition.x, 200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_GameCoinButton.gameObject.SetActive ( false ); } );
	}
	
	public	void		FadeInMission ( )
	{
		// Start disables the mission button during the tutorial, and this re-enables it only at
		// the step that waits for the player to press it. At any other unfinished step the button
		// appears but stays unclickable.
		if ( CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_MISSION_BUTTON )
		{
			UIButton		button = m_MissionButton.GetComponent< UIButton >();
			button.isEnabled = true;
		} 	
				
		m_MissionButton.gameObject.SetActive ( true );
		HOTween.Kill ( m_MissionButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_MissionButton.transform, new Vector3 ( m_MissionButton.transform.localPosition.x, m_LBFadeInYPosition, 0.0f), 0.75f, EaseType.EaseOutQuad );
	}
	
	public	void		FadeOutMission ( )
	{
		HOTween.Kill ( m_MissionButton.transform );
		CSCommonFunctionScript.LocalMoveTo ( m_MissionButton.transform, new Vector3 ( m_MissionButton.transform.localPosition.x, -200.0f, 0.0f ), 0.75f, EaseType.EaseOutQuad, delegate ( ) { m_MissionButton.gameObject.SetActive ( false ); } );
	}

	public	void		UpdateGiftNotification ( )
	{
		// Example: a count of 3 shows "3", shows the badge and enables the button; a count of 0
		// shows "0", hides the badge and disables the button.
		int		giftCount = CSGiftListScript.totalGift;
		m_GiftCount.text = giftCount.ToString ( );

		m_GiftNotification.SetActive ( giftCount > 0 );			
		
		UIButton			uiButton;
		uiButton = m_GiftButton.GetComponent< UIButton > ( );
		uiButton.isEnabled = ( giftCount > 0 ) ? true : false;
	}

	public	void		UpdateMissionNotification ( )
	{
		// The badge is cleared first so it shows only if a check below finds a completed mission.
		// The first hit returns at once, so later groups are not scanned.
		m_MissionNotification.SetActive ( false );		

		// 진행 중이거나, 이미 완료한 데일리 미션을 모두 검사해서, Complete 된(하지만 사례는 받지 않은) 데일리 미션이 있는지 확인한다.
		for ( int i = 0; i < CSMissionScript.Instance.GetDailyMissionCount ( ); i++ )
		{
			// Invalid slots are skipped rather than read.
			if ( CSMissionScript.Instance.IsDailyMissionValid ( i ) == false )
				continue;			
			
			CSMissionInfo		missionInfo = CSMissionScript.Instance.GetDailyMissionInfo ( i );
			if ( missionInfo.m_completed == true )
			{
				m_MissionNotification.SetActive ( true );
				return;
			}
		}
			
			
		// 튜토리얼 미션 중 하나라도, Complete 되서 보상을 받지 않은 미션이 있는지 확인한다.
		CSMissionInfo		tutorialMissionInfo = CSMissionScript.Instance.GetTutorialMissionInfo ( );		
		// Only one tutorial mission entry is consulted, between the daily and challenge scans.
		if ( tutorialMissionInfo.m_completed == true )
		{
			m_MissionNotification.SetActive ( true );
			return;
		}
		
		// 진행 중이거나, 이미 완료한 챌린지 미션을 모두 검사해서, Complete 된(하지만 사례는 받지 않은) 미션이 있는지 확인한다.
		for ( int i = 0; i < CSMissionScript.Instance.GetChallengeMissionCount ( ); i++ )
		{
			if ( CSMissionScript.Instance.IsChallengeMissionValid ( i ) == false )
				continue;
			
			CSMissionInfo		missionInfo = CSMissionScript.Instance.GetChallengeMissionInfo ( i );
			if ( missionInfo.m_completed == true )
			{
				m_MissionNotification.SetActive ( true );
				return;
			}
		}				
	}

	public	static	CSAccessoryButtonPanelControlScript		instance
	{
		get
		{
			return s_instance;
		}
	}
	
	/// <summary>
	/// Does nothing when no panel instance is alive, so callers need not check first.
	/// </summary>
	public	static	void		RefreshMissionNotification ( )
	{
		if ( instance != null )
		{
			instance.UpdateMissionNotification ( );
		}
	}

	public	static	void		RefreshGiftNotification ( )
	{
		if ( instance != null )
		{
			instance.UpdateGiftNotification ( );
		}
	}
	

	static	CSAccessoryButtonPanelControlScript		s_instance;

	/// <summary>
	/// Awake publishes the instance and OnDestroy clears it, so instance is non-null only while
	/// this panel exists.
	/// </summary>
	void						Awake ( )
	{
		s_instance = this;
	}

	void						OnDestroy ( )
	{
		s_instance = null;
	}

	// Use this for initialization
	void						Start ( )
	{
		// Badges are computed before the tutorial lock below. The gift button is not in that lock,
		// so its enabled state comes only from the gift count.
		UpdateMissionNotification ( );
		UpdateGiftNotification ( );
		 
		// While the tutorial is unfinished, six buttons are made unclickable; FadeInMission is the
		// only method here that turns one of them back on.
		if ( CSSaveDataScript.m_TutorialStep != CSSaveDataScript.TUTORIALSTEP_TYPE.END )
		{
			UIButton		button;

			button = m_OptionButton.GetComponent< UIButton > ( );
			button.isEnabled = false;

			button = m_InviteButton.GetComponent< UIButton > ( );
			button.isEnabled = false;
			
			button = m_BackButton.GetComponent< UIButton > ( );
			button.isEnabled = false;
			
			button = m_ChildhoodCoinButton.GetComponent< UIButton > ( );
			button.isEnabled = false;
			
			button = m_GameCoinButton.GetComponent< UIButton > ( );
			button.isEnabled = false;				
			
			button = m_MissionButton.GetComponent< UIButton > ( );
			button.isEnabled = false;				
		}
		
		// Option, invite and gift stay active where they are placed; these four start hidden until
		// their FadeIn is called.
		m_BackButton.gameObject.SetActive(false);
		m_ChildhoodCoinButton.gameObject.SetActive(false);
		m_GameCoinButton.gameObject.SetActive(false);
		m_MissionButton.gameObject.SetActive(false);
	}
}
