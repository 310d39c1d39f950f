// Stand-in for the Facebook sign-in plugin: no session. Login, reauthorization, graph requests, posts and dialogs fail through their failure events.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FacebookSessionDefaultAudience
{
	EveryOne
}

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<string> dialogFailedEvent;
	public static event Action<object> graphRequestCompletedEvent;
	public static event Action<string> graphRequestFailedEvent;
	public static event Action<bool> facebookComposerCompletedEvent;
	public static event Action<string> reauthorizationFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<string> shareDialogFailedEvent;
	public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;

	internal const string NoSession = "No Facebook session (stand-in)";

	internal static void Login()
	{
		PluginQueue.Later(() => { if (loginFailedEvent != null) loginFailedEvent(NoSession); });
	}

	internal static void Reauthorize()
	{
		PluginQueue.Later(() => { if (reauthorizationFailedEvent != null) reauthorizationFailedEvent(NoSession); });
	}

	internal static void Dialog()
	{
		PluginQueue.Later(() => { if (dialogFailedEvent != null) dialogFailedEvent(NoSession); });
	}
}

public static class FacebookAndroid
{
	public static void init(bool printDebug) { }

	/// <summary>
	/// Fixed at false, and the token and permission list below are fixed empty, where the plugin
	/// reports the state of the current session.
	/// </summary>
	public static bool isSessionValid() { return false; }
	public static string getAccessToken() { return string.Empty; }
	public static List<object> getSessionPermissions() { return new List<object>(); }

	public static void loginWithReadPermissions(string[] permissions) { FacebookManager.Login(); }

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience audience)
	{
		FacebookManager.Reauthorize();
	}

	public static void logout() { }

	/// <summary>
	/// dialogType and parameters are ignored, so every dialog ends in dialogFailedEvent a frame
	/// later, whatever its type.
	/// </summary>
	public static void showDialog(string dialogType, Dictionary<string, string> parameters)
	{
		FacebookManager.Dialog();
	}
}

public class Facebook
{
	static Facebook s_instance = new Facebook();
	public static Facebook instance { get { return s_instance; } }

	public void graphRequest(string path, Action<string, object> completionHandler) { Fail(completionHandler); }

	public void getFriends(Action<string, object> completionHandler) { Fail(completionHandler); }

	public void postImage(byte[] image, string message, Action<string, object> completionHandler) { Fail(completionHandler); }

	public void postMessage(string message, Action<string, object> completionHandler) { Fail(completionHandler); }

	public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
	{
		Fail(completionHandler);
	}

	static void Fail(Action<string, object> completionHandler)
	{
		PluginQueue.Later(() => { if (completionHandler != null) completionHandler(FacebookManager.NoSession, null); });
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj as string ?? MiniJSON.jsonEncode(obj));
		}
	}
}
