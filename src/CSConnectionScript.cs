/*
 * Bridges the socket client and the game: static SendPacket encodes a Hashtable as JSON and sends
 * it, while an instance relays socket events, passing received data to CSReceivePacketScript.
 * Awake subscribes to the socket events and OnDestroy unsubscribes. Update notices a dropped
 * connection and reports it as an error; if no onConnectError listener exists, the scene is reset
 * and a notification lets the player return to login through a fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Holoville.HOTween;

public class CSConnectionScript : MonoBehaviour 
{
	private GameObject m_AngelView;
	private CSAngelScript m_AngelScript;
	
	private static bool s_connected = false;
	private static bool s_backToLogin = false;
	
	private static List<KeyValuePair<string, Hashtable>> s_request = new List<KeyValuePair<string, Hashtable>>();
	
	public static void ConnectToServer()
	{
		CSSocketClient.Instance.ConnectTo();
	}
	
	public static void SendPacket(string method, Hashtable param)
	{
		// With no socket client instance, the packet is dropped without error.
		if(CSSocketClient.Instance != null)
		{
			CSSocketClient.Instance.SendData(method, MiniJSON.jsonEncode(param));
			s_request.Add(new KeyValuePair<string, Hashtable>(method, param));
		}
	}

	public static event System.Action onConnectSuccess;
	public static event System.Action<CSSocketErrorCode, string> onConnectError;

	// Use this for initialization
	void Awake () 
	{
		CSSocketClient.OnError += OnError;
		CSSocketClient.OnConnected += OnConnected;
		CSSocketClient.OnReceiveData += OnReceiveData;
		
		m_AngelView = GameObject.FindGameObjectWithTag("AngelViewCamera");
		m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
	}
	
	void OnDestroy()
	{
		CSSocketClient.OnError -= OnError;
		CSSocketClient.OnConnected -= OnConnected;
		CSSocketClient.OnReceiveData -= OnReceiveData;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Fires once per drop, since OnError clears s_connected.
		if(s_connected && !CSSocketClient.Instance.isConnected)
		{
			OnError(CSSocketErrorCode.SOCKET_BROKEN, string.Empty);
		}
		
		// Set by the notification's callback; the fade-in waits until the fade UI is inactive.
		if(s_backToLogin && !CSFadeUIScript.Instance.activeSelf)
		{
			CSFadeUIScript.Instance.SetActive(true);
			CSFadeUIScript.CallFadeIn(FadeInFinish, 1f); 		
			s_backToLogin = false;
		}
		
		HandleRequest();
	}
	
	void OnError(CSSocketErrorCode code, string message)
	{
		if(string.IsNullOrEmpty(message))
		{
			message = "Connection error!";
		}
		// A registered listener takes over handling entirely, and the local scene reset below is
		// skipped.
		if (onConnectError != null)
		{
			s_connected = false;
			onConnectError(code, message);
		}
		else if(s_connected)
		{
			s_connected = false;
			
			CSPanelControllerScript.DestroyAllPanel();
			m_AngelView.camera.enabled = false;
			HOTween.Kill(m_AngelScript.transform.parent);
			m_AngelScript.transform.parent.localPosition = Vector3.zero;
			m_AngelScript.transform.parent.localRotation = Quaternion.identity;

			Debug.Log (message);
			
			CSPanelControllerScript.ShowNotification(CSLocalizedStringScript.GetString(400), null,
			delegate() 
			{
				s_backToLogin = true;
			});
		}
	}
	
	void OnConnected()
	{
		s_connected = true;
		if(onConnectSuccess != null)
		{
			onConnectSuccess();
		}
	}
	
	void OnReceiveData(string method, object param)
	{
		// param must be a Hashtable or null, otherwise the cast throws.
		CSReceivePacketScript.HandlePacket(method, (Hashtable)param);
	}
	
	private void FadeInFinish()
	{
		CSModuleSystemInterface.Instance.ChangeModule( 0 );
		CSFadeUIScript.DestoryFadeInAction( new System.Action( FadeInFinish ));
		CSFadeUIScript.CallFadeOut( null, 0.5f ); 		
	}
	
	void HandleRequest()
	{
		// Runs at the end of every Update, so s_request only holds packets sent since the previous
		// frame.
		s_request.Clear();
	}
}
