using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// Static facade over the Facebook plugin; the public API is static, and only the profile-picture
/// coroutine needs a live instance in the scene.
/// </summary>
public class CSFacebookScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; while null, GetProfilePicture does nothing and raises
	/// no callback.
	/// </summary>
	static CSFacebookScript s_instance = null;
	
	#region Events

    /// <summary>
    /// Occurs when login did complete
    /// </summary>
    public static event Action<string> onLoginCompleted;

    /// <summary>
    /// On reauthorize complete.
    /// </summary>
    public static event Action<string> onReauthorizeCompleted;

	/// <summary>
	/// Occurs when graph request did complete
	/// </summary>
	public static event Action<string> onGraphRequestCompleted;

	/// <summary>
	/// Occurs when get profile picture did complete
	/// </summary>
	public static event Action<string, string, Texture2D> onGetProfilePictureCompleted;

    /// <summary>
    /// Occurs when get friends did complete
    /// </summary>
    public static event Action<string, Dictionary<string, string>> onGetFriendsCompleted;

	/// <summary>
	/// Occurs when post did complete
	/// </summary>
	public static event Action<string> onPostCompleted;

	#endregion
	

	#region Properties
	/// <summary>
	/// Gets user facebook ID
	/// </summary>
	/// <value>
	/// The facebook I.
	/// </value>
	public static string facebookID
	{
		get;
		set;
	}
	
	/// <summary>
	/// Gets facebook access token
	/// </summary>
	/// <value>
	/// The access token.
	/// </value>
	public static string accessToken
	{
		get;
		set;
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance has publish permission.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance has publish permission; otherwise, <c>false</c>.
	/// </value>
	public static bool hasPublishPermission
	{
		get;
		set;
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance has publish actions.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance has publish actions; otherwise, <c>false</c>.
	/// </value>
	public static bool hasPublishActions
	{
		get;
		set;
	}
	
	/// <summary>
	/// Gets a value indicating whether this instance can user use facebook composer.
	/// </summary>
	/// <value>
	/// <c>true</c> if this instance can user use facebook composer; otherwise, <c>false</c>.
	/// </value>
	public static bool canUserUseFacebookComposer
	{
		get;
		set;
	}
	
	#endregion
	

	// Keep profile image cache (profile id, texture)
	private static Dictionary<string, Texture2D> s_profilePictureCache = new Dictionary<string, Texture2D>();

	#region Unity Lifecycle
	void Awake()
	{
		s_instance = this;
	}
	
	
	void OnDestroy()
	{
		s_instance = null;
	}
	
	
	// Use this for initialization
	void Start()
	{
	}
	
	/// <summary>
	/// Plugin events are only received while this component is enabled, so login and
	/// reauthorization results are lost if it is disabled.
	/// </summary>
	void OnEnable()
	{
		// Facebook addon Event handles
		FacebookManager.sessionOpenedEvent					+= OnSessionOpenedEvent;
		FacebookManager.loginFailedEvent					+= OnLoginFailedEvent;
		FacebookManager.dialogCompletedWithUrlEvent			+= OnDialogCompletedEvent;
		FacebookManager.dialogFailedEvent					+= OnDialogFailedEvent;
		FacebookManager.graphRequestCompletedEvent			+= OnGraphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent				+= OnFacebookCustomRequestFailed;
		FacebookManager.facebookComposerCompletedEvent		+= OnFacebookComposerCompletedEvent;
		FacebookManager.reauthorizationFailedEvent			+= OnReauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent		+= OnReauthorizationSucceededEvent;
		FacebookManager.shareDialogFailedEvent				+= OnShareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent			+= OnShareDialogSucceededEvent;
		
	}
	
	
	/// <summary>
	/// Removes exactly the handlers OnEnable adds, so enabling and disabling repeatedly never
	/// stacks duplicate handlers.
	/// </summary>
	void OnDisable()
	{
		FacebookManager.sessionOpenedEvent					-= OnSessionOpenedEvent;
		FacebookManager.loginFailedEvent					-= OnLoginFailedEvent;
		FacebookManager.dialogCompletedWithUrlEvent			-= OnDialogCompletedEvent;
		FacebookManager.dialogFailedEvent					-= OnDialogFailedEvent;
		FacebookManager.graphRequestCompletedEvent			-= OnGraphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent				-= OnFacebookCustomRequestFailed;
		FacebookManager.facebookComposerCompletedEvent		-= OnFacebookComposerCompletedEvent;
		FacebookManager.reauthorizationFailedEvent			-= OnReauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent		-= OnReauthorizationSucceededEvent;
		FacebookManager.shareDialogFailedEvent				-= OnShareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent			-= OnShareDialogSucceededEvent;
	}
	
	#endregion
	

	#region Facebook API
	
	/// <summary>
	/// Initialized the facebook with specific App ID.
	/// </summary>
	public static void Initialize()
	{
		FacebookAndroid.init(true);
	}
	
	/// <summary>
	/// Login facebook with permissions
	/// </summary>
	/// <param name='permissions'>
	/// Permissions. Default: email, user_birthday
	/// </param>
	public static void Login()
	{
		Debug.Log("Login facebook");
		// An already valid session returns with no plugin call, so onLoginCompleted is not raised
		// again for it.
		if (IsSessionValid()) return;


		string[] permissions = new string[]{
			"email",
			"user_birthday"
		};
		
		FacebookAndroid.loginWithReadPermissions(permissions);
	}
	
	/// <summary>
	/// Logout facebook
	/// </summary>
	public static void Logout()
	{
		FacebookAndroid.logout();
	}
	
	/// <summary>
	/// Is facebook access token valid
	/// </summary>
	/// <returns>
	/// <c>true</c>, if fb is valid, <c>false</c> otherwise.
	/// </returns>
	public static bool IsSessionValid()
	{
		return FacebookAndroid.isSessionValid();
	}
	
	/// <summary>
	/// Gets access token
	/// </summary>		
	public static string GetAccessToken()
	{
		return FacebookAndroid.getAccessToken();
	}
	
	/// <summary>
	/// Gets the session permissions
	/// </summary>
	/// <returns>
	/// The session permissions
	/// </returns>
	public static List<object> GetSessionPermissions()
	{
		return FacebookAndroid.getSessionPermissions();
	}
	
	/// <summary>
	/// Reauthorize with specified permissions
	/// default permissions: publish_actions, publish_stream.
	/// </summary>
	/// <param name='permissions'>
	/// Permissions.
	/// </param>
	public static void Reauthorize(string[] permissions = null)
	{
        // A null argument means the two default publish permissions are requested.
        if (permissions == null)
        {
		    permissions = new string[] { 
			    "publish_actions",
                "publish_stream"
		    };
        }
		
        FacebookAndroid.reauthorizeWithPublishPermissions(permissions, FacebookSessionDefaultAudience.EveryOne);
	}
	
	public enum LOGIN_STATE
	{
		LOGIN,
		REAUTHORIZE,
		GRAPHREQUEST
	}
	
	#endregion
	
	
	#region Facebook Extended API
	
	/// <summary>
	/// Gets the profile picture from facebook by facebook ID
	/// </summary>
	/// <param name='fbid'>
	/// Fbid.
	/// </param>
	public static void GetProfilePicture(string fbid)
	{
		// Callers get no callback at all when no instance exists, not even an error.
		if (s_instance != null)
			s_instance.StartCoroutine(RequestProfilePicture(fbid));
	}
	
	// Request facebook profile picture
	static IEnumerator RequestProfilePicture(string fbid)
	{
		// Check if profile picture is in cache.
		if (!s_profilePictureCache.ContainsKey(fbid))
		{
			// Download profile picture if isn't contained
			var www = new WWW(string.Concat("http://graph.facebook.com/", fbid, "/picture"));
			
			yield return www;
			
			// On failure nothing is cached, so a later call for the same id tries the download
			// again.
			if (www.error != null)
			{
				Debug.LogWarning("Download facebook user image fail: " + www.error);
				
				if (onGetProfilePictureCompleted != null)
				{
					onGetProfilePictureCompleted(www.error, fbid, null);
				}
				
				www.Dispose();
				yield break;
			}
			else
			{
				// Cache result for next access; a request for the same id that finished first has
				// already stored it.
				s_profilePictureCache[fbid] = www.texture;
				www.Dispose();
			}
		}
		
		// Execute callabck
		if (onGetProfilePictureCompleted != null)
		{
			// Null in the first argument means success; cache hits finish in the same frame, with
			// no download.
			onGetProfilePictureCompleted(null, fbid, s_profilePictureCache[fbid]);
		}
	}
	
	/// <summary>
	/// Graph request the specified path.
	/// </summary>
	/// <param name='path'>
	/// Path.
	/// </param>
	public static void GraphRequest(string path = "me")
	{
		// On success the event carries only null; the fetched id is read from facebookID, not from
		// the event.
		Facebook.instance.graphRequest(path, (error, result) => {
            if (error != null)
            {
                Debug.LogError(error);

                if (onGraphRequestCompleted != null)
                {
                    onGraphRequestCompleted(error);
                }
            }
            else
            {
                Prime31.Utils.logObject(result);

                var dict = result as Dictionary<string, object>;
                // facebookID keeps its earlier value when the response has no "id" key.
                if (dict.ContainsKey("id"))
                {
                    facebookID = dict["id"].ToString();
                }

                if (onGraphRequestCompleted != null)
                {
                    onGraphRequestCompleted(null);
                }
            }
        });
	}
	
	/// <summary>
	/// Gets the friends of user
	/// </summary>
	public static void GetFriends()
	{
		Facebook.instance.getFriends( (error, result) => {
			if (error != null)
			{
				Debug.LogError(error);

                if (onGetFriendsCompleted != null)
                {
                    onGetFriendsCompleted(error, null);
                }
			}
			else
			{
                Prime31.Utils.logObject(result);
                // Keyed by friend id, so a duplicate id in the response throws from Add.
                var friends = new Dictionary<string, string>();

                var dict = result as Dictionary<string, object>;

                // With no "data" key, success still reports an empty dictionary, not null.
                if (dict.ContainsKey("data"))
                {
                    var data = dict["data"] as List<object>;
                   
                    foreach (var datum in data)
                    {
                        var friend = datum as Dictionary<string, object>;
                        
                        // Every friend entry must have both "id" and "name", or the lookup throws.
                        friends.Add(friend["id"].ToString(), friend["name"].ToString());
                    }
                }

                if (onGetFriendsCompleted != null)
                {
                    onGetFriendsCompleted(null, friends);
                }
			}
		});
	}
	
	/// <summary>
	/// Posts the image
	/// </summary>
	/// <param name='texture'>
	/// Texture.
	/// </param>
	/// <param name='message'>
	/// Message.
	/// </param>
	public static void PostImage(Texture2D texture, string message)
	{
		// Always PNG-encoded, so the texture must be readable by the CPU.
		byte[] imageBytes = texture.EncodeToPNG();
		
		PostImage(imageBytes, message);
	}
	
	/// <summary>
	/// Posts the image from file
	/// </summary>
	/// <param name='pathToImage'>
	/// Path to image.
	/// </param>
	/// <param name='message'>
	/// Message.
	/// </param>
	public static void PostImage(string pathToImage, string message)
	{
		// Reads the whole file synchronously, and throws if the file is not there yet.
		byte[] imageBytes = File.ReadAllBytes(pathToImage);
		
		PostImage(imageBytes, message);
	}
	
	/// <summary>
	/// Posts the image from bytes
	/// </summary>
	/// <param name='imageBytes'>
	/// Image bytes.
	/// </param>
	/// <param name='message'>
	/// Message.
	/// </param>
	public static void PostImage(byte[] imageBytes, string message)
	{
		Facebook.instance.postImage(imageBytes, message, (error, result) =>
		{
			if (error != null)
			{
				Debug.LogError(error);
				if (onPostCompleted != null)
				{
					onPostCompleted(error);
				}
			}
			else
			{
                Prime31.Utils.logObject(result);
				
				if (onPostCompleted != null)
				{
					onPostCompleted(null);
				}
			}
		});
	}

    /// <summary>
    /// Posts the message.
    /// </summary>
    /// <param name='message'>
    /// Message.
    /// </param>
    public static void PostMessage(string message)
    {
        Facebook.instance.postMessage(message, (error, result) =>
        {
            if (error != null)
            {
                Debug.LogError(error);
                if (onPostCompleted != null)
                {
                    onPostCompleted(error);
                }
            }
            else
            {
                Prime31.Utils.logObject(result);

                if (onPostCompleted != null)
                {
                    onPostCompleted(null);
                }
            }
        });
    }

    /// <summary>
    /// Posts the message with link and link to image.
    /// </summary>
    /// <param name='message'>
    /// Message.
    /// </param>
    /// <param name='link'>
    /// Link.
    /// </param>
    /// <param name='linkName'>
    /// Link name.
    /// </param>
    /// <param name='linkToImage'>
    /// Link to image.
    /// </param>
    /// <param name='caption'>
    /// Caption.
    /// </param>
    public static void PostMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption)
    {
        Facebook.instance.postMessageWithLinkAndLinkToImage(message, link, linkName, linkToImage, caption, (error, result) =>
        {
            if (error != null)
            {
                Debug.LogError(error);
                if (onPostCompleted != null)
                {
                    onPostCompleted(error);
                }
            }
            else
            {
                Prime31.Utils.logObject(result);

                if (onPostCompleted != null)
                {
                    onPostCompleted(null);
                }
            }
        });
    }

    /// <summary>
    /// Shows the post dialog.
    /// </summary>
    public static void ShowPostDialog(Dictionary<string, string> parameters = null)
    {
        if (parameters == null)
        {
            parameters = new Dictionary<string, string>();
            parameters.Add("link", "http://prime31.com");
            parameters.Add("name", "link name goes here");
            parameters.Add("picture", "http://prime31.com/assets/images/prime31logo.png");
            parameters.Add("caption", "the caption for the image is here");
        }

        // With no parameters, placeholder sample values are posted.
        FacebookAndroid.showDialog("stream.publish", parameters);
    }

	#endregion
	
	#region Facebook Events
	
	void OnSessionOpenedEvent()
	{
		Debug.Log("Successfully logged in to Facebook, IsSessionValid:" + IsSessionValid());
		// Reads the token before any permission check, so it is set even when reauthorization
		// follows.
		accessToken = GetAccessToken();
		hasPublishPermission = FacebookAndroid.getSessionPermissions().Contains("publish_stream");
		hasPublishActions = FacebookAndroid.getSessionPermissions().Contains("publish_actions");
		// Reauthorizes when either publish permission is missing; its success handler then runs
		// GraphRequest.
		if (!hasPublishPermission || !hasPublishActions)
		{
			Debug.Log("Auto Reauthorization!");
			
			Reauthorize();
		}
		else
		{
			accessToken = GetAccessToken();
			GraphRequest();
		}
		
		// Raised with success right after the session opens, before any reauthorization or graph
		// request has finished.
		if (onLoginCompleted != null)
		{
			onLoginCompleted(null);
		}
	}
	
	void OnLoginFailedEvent(string error)
	{
		Debug.Log("Facebook login failed: " + error);

		if (onLoginCompleted != null)
		{
			onLoginCompleted(error);
		}
	}
	
	void OnDialogCompletedEvent(string url)
	{
		Debug.Log("dialogCompletedEvent: " + url);
	}
	
	void OnDialogFailedEvent(string error)
	{
		Debug.Log("dialogFailedEvent: " + error);
	}
	
	void OnFacebokDialogCompleted()
	{
		Debug.Log("facebokDialogCompleted");
	}
	
	void OnGraphRequestCompletedEvent(object obj)
	{
		Debug.Log("graphRequestCompletedEvent");
		Prime31.Utils.logObject(obj);
	}
	
	void OnFacebookCustomRequestFailed(string error)
	{
		Debug.Log("facebookCustomRequestFailed failed: " + error);
	}
	
	void OnFacebookComposerCompletedEvent(bool didSucceed)
	{
		Debug.Log("facebookComposerCompletedEvent did succeed: " + didSucceed);
	}
	
	void OnReauthorizationSucceededEvent()
	{
		Debug.Log("reauthorizationSucceededEvent");
		hasPublishPermission = FacebookAndroid.getSessionPermissions().Contains("publish_stream");
		hasPublishActions = FacebookAndroid.getSessionPermissions().Contains("publish_actions");
		
		// Listeners run before the permission-driven GraphRequest starts, so facebookID may still
		// be unset inside them.
		if (onReauthorizeCompleted != null)
		{
			onReauthorizeCompleted(null);
		}
		
		GraphRequest();
	}

	void OnReauthorizationFailedEvent(string error)
	{
		Debug.Log("reauthorizationFailedEvent: " + error);
		
		if (onReauthorizeCompleted != null)
		{
			onReauthorizeCompleted(error);
		}
	}
	
	void OnShareDialogFailedEvent(string error)
	{
		Debug.Log("shareDialogFailedEvent: " + error);
		
	}
	
	void OnShareDialogSucceededEvent(Dictionary<string, object> dict)
	{
		Debug.Log("shareDialogSucceededEvent");
		Prime31.Utils.logObject(dict);
	}
	#endregion
}


/// <summary>
/// Test screen of buttons, one for each CSFacebookScript call.
/// </summary>
public class CSFacebookTestScript : MonoBehaviour 
{
	public static string screenshotFilename = "someScreenshot.png";
	
	/// <summary>
	/// The capture is written at the end of the frame, so the file is not there during Start.
	/// </summary>
	void Start()
	{
		// a demo on how to take a screenshot and save it. Don't forget that saving needs to be done at the end of the frame.
		Application.CaptureScreenshot( screenshotFilename );
	}
	
	void OnGUI()
	{
		const float buttonHeight = 30;
		GUILayout.BeginHorizontal();
            GUILayout.BeginVertical();
		        GUILayout.Space( buttonHeight );
#region Facebook
		if( GUILayout.Button( "Initialize" ) )
		{
			Debug.Log( "Initialize" );
			CSFacebookScript.Initialize();
		}
	
		GUILayout.Space( buttonHeight );
				
		if( GUILayout.Button( "Login" ) )
		{
			Debug.Log( "Login" );
            CSFacebookScript.Login();
		}
		
		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "Logout" ) )
		{
			Debug.Log( "Logout" );
			CSFacebookScript.Logout();
		}
		GUILayout.Space( buttonHeight );
		if( GUILayout.Button( "Reauthorize" ) )
		{
			Debug.Log( "Reauthorize" );
			CSFacebookScript.Reauthorize();
		}

		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "IsSessionValid" ) )
		{
			Debug.Log( "IsSessionValid" );
			Debug.Log( "IsSessionValid: " + CSFacebookScript.IsSessionValid() );
		}
		
		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "GetAccessToken" ) )
		{
			Debug.Log( "GetAccessToken" );
			Debug.Log( CSFacebookScript.GetAccessToken() );
		}
		
		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "GetSessionPermissions" ) )
		{
			Debug.Log( "GetSessionPermissions" );
			Prime31.Utils.logObject( CSFacebookScript.GetSessionPermissions() );
		}

#endregion
        GUILayout.EndVertical();
        GUILayout.Space(buttonHeight);
        GUILayout.BeginVertical();

        GUILayout.Space(buttonHeight);
		#region FacebookExt
		if( GUILayout.Button( "GraphRequest" ) )
		{
			Debug.Log( "GraphRequest" );
			CSFacebookScript.GraphRequest( "me" );
		}
		
		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "GetFriends" ) )
		{
			Debug.Log( "GetFriends" );
			CSFacebookScript.GetFriends();
		}

		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "PostImage" ) )
		{
			Debug.Log( "PostImage" );
            // Builds the same path under persistentDataPath that the screenshot captured in Start
            // is written to.
            CSFacebookScript.PostImage(Application.persistentDataPath + "/" + screenshotFilename, "Post image to Facebook...");
		}

		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "PostMessage" ) )
		{
			Debug.Log( "PostMessage" );
			CSFacebookScript.PostMessage("Post message to Facebook...");
		}
		
		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "PostMessageWithLinkAndLinkToImage" ) )
		{
			Debug.Log( "PostMessageWithLinkAndLinkToImage" );
			CSFacebookScript.PostMessageWithLinkAndLinkToImage("link post from Unity: " + Time.deltaTime, "http://prime31.com", "prime[31]", "http://prime31.com/assets/images/prime31logo.png", "Prime31 Logo" );
		}
		
		GUILayout.Space( buttonHeight );
		
		if( GUILayout.Button( "ShowPostDialog" ) )
		{
			Debug.Log( "ShowPostDialog" );
			CSFacebookScript.ShowPostDialog();
		}
		
		#endregion // FacebookExt
		
        GUILayout.Space(buttonHeight);
        if (GUILayout.Button("Quit"))
        {
            Application.Quit();
        }

        GUILayout.EndVertical();
        GUILayout.EndHorizontal();

    }	
}
