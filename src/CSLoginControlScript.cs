/*
 * Runs the login screen as a chain driven by events. Start connects to the server, and a
 * successful connection requests system data. When that data arrives, Facebook is initialized, and
 * if its session is not valid the player is offered normal or Facebook login. A failure on any
 * Facebook step shows a message box and returns to that choice, while a successful graph request
 * leads to LoginGame. LoginGame sends the login packet and keeps resending it until the login
 * completes; completion then requests the player's data and changes module. The instance is
 * published as a static singleton so the buttons can reach it.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSLoginControlScript : MonoBehaviour 
{	
	public Transform m_logoRoot;
	public UISprite m_gameLogo;

	public Transform m_messageRoot;
	public Transform m_waitingCircle;
	public UILabel m_messageText;

	public UIButton m_reConnectButton;

	public UIButton m_normalLoginOkayButton;
	public UIButton m_normalLoginCancelButton;

	public UIButton m_normalLoginButton;
	public UIButton m_facebookLoginButton;



	static CSLoginControlScript s_instance = null;
	/// <summary>
	/// Holds the seconds left before the login packet is resent; any value of 0 or less means no
	/// resend is pending.
	/// </summary>
	float m_reSendLoginCountDown = 0f;

	string m_connectToServerString;
	string m_queryNormalLoginString;
	string m_loginFacebookString;
	string m_loginGameString;

	public static CSLoginControlScript instance
	{
		get{ return s_instance; }
	}

	/// <summary>
	/// The singleton is set in Awake, so buttons running their OnClick later always find it, and it
	/// is cleared again in OnDestroy.
	/// </summary>
	void Awake()
	{
		s_instance = this;
	}

	void OnDestroy()
	{
		s_instance = null;
	}

	/// <summary>
	/// Every handler is added here and removed in OnDisable, so a disabled login screen ignores
	/// connection, packet and Facebook events.
	/// </summary>
	void OnEnable()
	{
		CSConnectionScript.onConnectSuccess += OnConnectSuccess;
		CSConnectionScript.onConnectError += OnConnectError;

		CSReceivePacketScript.onGetSysDataCompleted += OnGetSysDataCompleted;
		CSReceivePacketScript.onLoginCompleted += OnLoginCompleted;
		CSFacebookScript.onLoginCompleted += OnFacebookLoginCompleted;
		CSFacebookScript.onReauthorizeCompleted += OnReauthorizeCompleted;
		CSFacebookScript.onGraphRequestCompleted += OnGraphRequestCompleted;
	}

	void OnDisable()
	{
		CSConnectionScript.onConnectSuccess -= OnConnectSuccess;
		CSConnectionScript.onConnectError -= OnConnectError;

		CSReceivePacketScript.onGetSysDataCompleted -= OnGetSysDataCompleted;
		CSReceivePacketScript.onLoginCompleted -= OnLoginCompleted;
		CSFacebookScript.onLoginCompleted -= OnFacebookLoginCompleted;		
		CSFacebookScript.onReauthorizeCompleted -= OnReauthorizeCompleted;
		CSFacebookScript.onGraphRequestCompleted -= OnGraphRequestCompleted;
	}

	void Start () 
	{

		m_connectToServerString = CSLocalizedStringScript.GetString(90);
		m_queryNormalLoginString = CSLocalizedStringScript.GetString(91);
		m_loginFacebookString = CSLocalizedStringScript.GetString(92);
		m_loginGameString = CSLocalizedStringScript.GetString(93);

		// The logo root pulses between its own scale and (1.05, 1.02, 1) over one second, looping
		// forever and reversing direction each time.
		TweenParms tweenParms = new TweenParms().AutoKill(true).Prop ("localScale", new Vector3 ( 1.05f, 1.02f, 1f)).Ease(EaseType.EaseOutQuad).Loops(-1,LoopType.YoyoInverse);
		HOTween.To(m_logoRoot, 1f, tweenParms);		

		// Passing true makes the 360 degree rotation relative, and the incremental loop adds a
		// further turn each second, so the circle spins without end.
		TweenParms circleTweenParms = new TweenParms().AutoKill(true).Prop ("localRotation", new Vector3 ( 0f, 0f, 360f), true).Ease(EaseType.Linear).Loops(-1, LoopType.Incremental);
		HOTween.To(m_waitingCircle, 1f, circleTweenParms);

		m_gameLogo.spriteName = "UIGameLogo_IAH";
		Rect spriteRect = m_gameLogo.GetAtlasSprite().inner;
		// The logo is sized from its atlas sprite's inner rect. For example, a 100 by 40 rect
		// gives a scale of 170 by 68.
		m_gameLogo.transform.localScale = new Vector3(spriteRect.width * 1.7f, spriteRect.height * 1.7f, 1f); 

		m_reConnectButton.gameObject.SetActive(false);
		m_normalLoginOkayButton.gameObject.SetActive(false);
		m_normalLoginCancelButton.gameObject.SetActive(false);
		m_normalLoginButton.gameObject.SetActive(false);
		m_facebookLoginButton.gameObject.SetActive(false);

		// All five buttons start hidden, and only the waiting circle and the connect message show
		// until a handler decides the next step.
		ConnectToServer();
	}

	void Update()
	{
		// The back key asks for confirmation only when no panel is open; the app quits only when
		// the player picks OK.
		if (Input.GetKeyDown (KeyCode.Escape) && CSPanelControllerScript.CurrentPanel == null ) {
			CSEtceteraScript.MessageBox(
				string.Empty ,
				CSLocalizedStringScript.GetString(381),
				CSLocalizedStringScript.GetString(382),
				CSLocalizedStringScript.GetString(383),
				(bool isOk) => {
					if (isOk)
						Application.Quit();
				}
				);
		}

		// Resend timer. LoginGame sets it to 30, so the first resend comes after 30 seconds and
		// each later one every 10 seconds, until OnLoginCompleted sets it to 0.
		if(m_reSendLoginCountDown > 0f)
		{
			m_reSendLoginCountDown -= Time.deltaTime;
			if(m_reSendLoginCountDown <= 0f)
			{
				CSSendPacketScript.SendLogin();
				m_reSendLoginCountDown = 10f;
			}
		}
	}

	void OnConnectSuccess()
	{
		CSSendPacketScript.SendGetSysData();
	}

	/// <summary>
	/// The error code is ignored; only the message is shown, next to the reconnect button.
	/// </summary>
	void OnConnectError(CSSocketErrorCode code, string message)
	{
		RequestForReConnect(message);
	}

	void OnGetSysDataCompleted()
	{

		CSFacebookScript.Initialize();
	
		// When the session is valid nothing more starts here, and the flow continues only through
		// the Facebook events below.
		if(!CSFacebookScript.IsSessionValid())
		{
			QueryLogin();
		}
	}

	void OnLoginCompleted()
	{
		// Tap points are requested only on Android and iOS players.
		if(Application.platform == RuntimePlatform.Android 
			|| Application.platform == RuntimePlatform.IPhonePlayer)
		{
			CSTapjoyScript.GetTapPoints();
		}

		CSIAP.RequestProductData();
		CSSendPacketScript.SendGetAN();
		CSSendPacketScript.SendGetScene();
		CSSendPacketScript.SendGetUserItem();
		CSSendPacketScript.SendGetUserTask();
		CSSendPacketScript.SendGetAlbum();
		CSSendPacketScript.SendGetUserGiftList();
		
		// Stops the resend loop that LoginGame started.
		m_reSendLoginCountDown = 0f;

		if(CSLoginModuleScript.instance != null)
			CSLoginModuleScript.instance.ChangeModule();
	}

	void OnFacebookLoginCompleted(string error)
	{
		// A null error means success, and nothing happens here in that case; a graph request is
		// what leads on to LoginGame.
		if(error != null)
		{
			CSEtceteraScript.MessageBox("Facebook Login Failed", error, "Cancel");
			QueryLogin();
		}
	}

	void OnReauthorizeCompleted(string error)
	{
		if(error != null)
		{
			CSEtceteraScript.MessageBox("Facebook Reauthorize Failed", error, "Cancel");
			QueryLogin();
		}
	}

	void OnGraphRequestCompleted(string error)
	{
		if(error != null)
		{
			CSEtceteraScript.MessageBox("Facebook GraphRequest Failed", error, "Cancel");
			QueryLogin();
		}
		else
		{
			LoginGame();
		}
	}

	void ShowMessage(string message)
	{
		m_messageText.text = message;

		// The pop-in plays only when the box was hidden. If it is already visible, the text is
		// replaced, a running hide is stopped and the scale snaps to 1.
		if(!m_messageRoot.gameObject.activeSelf)
		{
			m_messageRoot.gameObject.SetActive(true);
			m_messageRoot.localScale = Vector3.one * 0.001f;

			HOTween.Kill(m_messageRoot);
			HOTween.To(m_messageRoot, 0.3f, new TweenParms().AutoKill(true).Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack));
		}
		else
		{
			HOTween.Kill(m_messageRoot);
			m_messageRoot.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// The box shrinks over 0.3 seconds and is deactivated when the tween completes, and only then
	/// does the callback run. If the box is already hidden, neither the tween nor the callback
	/// runs.
	/// </summary>
	void HideMessage(System.Action callback)
	{
		if(m_messageRoot.gameObject.activeSelf)
		{
			HOTween.Kill(m_messageRoot);
			HOTween.To(m_messageRoot, 0.3f, new TweenParms().AutoKill(true).Prop("localScale", Vector3.one * 0.001f).
			           Ease(EaseType.EaseInBack).OnComplete(delegate() {
				
				m_messageRoot.gameObject.SetActive(false);

				if(callback != null)
					callback();

			}));
		}
	}

	/// <summary>
	/// Hides every button, shows the spinning circle and then the message, so the player cannot
	/// start a second action while waiting.
	/// </summary>
	void ShowWiating(string message)
	{
		m_normalLoginButton.gameObject.SetActive(false);
		m_facebookLoginButton.gameObject.SetActive(false);
		m_waitingCircle.gameObject.SetActive(true);
		m_reConnectButton.gameObject.SetActive(false);
		m_normalLoginOkayButton.gameObject.SetActive(false);
		m_normalLoginCancelButton.gameObject.SetActive(false);

		ShowMessage(message);
	}
	
	public void ConnectToServer()
	{
		ShowWiating(m_connectToServerString);
		CSConnectionScript.ConnectToServer();
	}
	
	/// <summary>
	/// Only the text and controls are changed here, without ShowMessage, so the box keeps whatever
	/// visibility and scale it already has.
	/// </summary>
	public void RequestForReConnect(string message)
	{
		m_messageText.text = message;
		
		m_waitingCircle.gameObject.SetActive(false);
		m_reConnectButton.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The two login choices appear only after the message box has finished shrinking, because they
	/// are set inside the HideMessage callback.
	/// </summary>
	public void QueryLogin()
	{
		HideMessage(delegate() {
			m_normalLoginButton.gameObject.SetActive(true);
			m_facebookLoginButton.gameObject.SetActive(true);
		});
	}

    /// <summary>
    /// Shows the confirm and cancel pair. Confirm leads to LoginGame, and cancel goes back to
    /// QueryLogin through the button script.
    /// </summary>
    public void QueryNormalLogin()
    {
		m_normalLoginButton.gameObject.SetActive(false);
		m_facebookLoginButton.gameObject.SetActive(false);
		m_waitingCircle.gameObject.SetActive(false);
		m_reConnectButton.gameObject.SetActive(false);
		m_normalLoginOkayButton.gameObject.SetActive(true);
		m_normalLoginCancelButton.gameObject.SetActive(true);

		ShowMessage(m_queryNormalLoginString);
    }

	public void LoginFacebook()
	{		
		ShowWiating(m_loginFacebookString);
		CSFacebookScript.Login();
	}
	
	public void LoginGame()
	{		
		ShowWiating(m_loginGameString);
		CSSendPacketScript.SendLogin();
		// Sets the first resend to fire 30 seconds after this send; Update handles the countdown.
		m_reSendLoginCountDown = 30f;
	}

}
