// Stand-in for the Facebook sign-in plugin: no session. Login, reauthorization, graph requests, posts and dialogs fail through their failure events unless a test's own call sets a session (FacebookAndroid.SetSessionForTest).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FacebookSessionDefaultAudience
{
	None,
	OnlyMe,
	Friends,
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

	internal static void Login(bool opened)
	{
		PluginQueue.Later(() =>
		{
			if (!opened) { if (loginFailedEvent != null) loginFailedEvent(NoSession); }
			else if (sessionOpenedEvent != null) sessionOpenedEvent();
		});
	}

	internal static void Reauthorize()
	{
		PluginQueue.Later(() =>
		{
			if (!FacebookAndroid.s_isOpen) { if (reauthorizationFailedEvent != null) reauthorizationFailedEvent(NoSession); }
			else if (reauthorizationSucceededEvent != null) reauthorizationSucceededEvent();
		});
	}

	internal static void Dialog(string url)
	{
		PluginQueue.Later(() =>
		{
			if (!FacebookAndroid.s_isOpen) { if (dialogFailedEvent != null) dialogFailedEvent(NoSession); }
			else if (dialogCompletedWithUrlEvent != null) dialogCompletedWithUrlEvent(url);
		});
	}
}

public static class FacebookAndroid
{
	internal static string s_userId;
	internal static bool s_isOpen;
	static List<object> s_permissions = new List<object>();

	static FacebookAndroid()
	{
		Engine.OnReset += () => SetSessionForTest(null);
	}

	/// <summary>
	/// Test-only: a user id opens a session for that user, as one kept from an earlier run (init
	/// reports it opened; login and reauthorization succeed; the graph request "me" answers that
	/// id); null closes it and leaves no account to sign in with.
	/// </summary>
	public static void SetSessionForTest(string userId)
	{
		s_userId = userId;
		s_isOpen = userId != null;
		s_permissions.Clear();
	}

	public static void init(bool printDebug)
	{
		if (s_isOpen) FacebookManager.Login(true);
	}

	public static bool isSessionValid() { return s_isOpen; }
	public static string getAccessToken() { return s_isOpen ? "stand-in-token" : string.Empty; }
	public static List<object> getSessionPermissions() { return new List<object>(s_permissions); }

	public static void loginWithReadPermissions(string[] permissions)
	{
		s_isOpen = s_userId != null;
		Grant(permissions);
		FacebookManager.Login(s_isOpen);
	}

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience audience)
	{
		Grant(permissions);
		FacebookManager.Reauthorize();
	}

	public static void logout() { s_isOpen = false; s_permissions.Clear(); }

	public static void showDialog(string dialogType, Dictionary<string, string> parameters)
	{
		FacebookManager.Dialog("fbconnect://success");
	}

	static void Grant(string[] permissions)
	{
		if (!s_isOpen) return;
		foreach (string permission in permissions)
			if (!s_permissions.Contains(permission)) s_permissions.Add(permission);
	}
}

public class Facebook
{
	static Facebook s_instance = new Facebook();
	public static Facebook instance { get { return s_instance; } }

	public void graphRequest(string path, Action<string, object> completionHandler)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		if (path == "me") { result["id"] = FacebookAndroid.s_userId; result["name"] = FacebookAndroid.s_userId; }
		Answer(completionHandler, result);
	}

	public void getFriends(Action<string, object> completionHandler)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["data"] = new List<object>();
		Answer(completionHandler, result);
	}

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		Answer(completionHandler, new Dictionary<string, object>());
	}

	public void postMessage(string message, Action<string, object> completionHandler)
	{
		Answer(completionHandler, new Dictionary<string, object>());
	}

	public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
	{
		Answer(completionHandler, new Dictionary<string, object>());
	}

	static void Answer(Action<string, object> completionHandler, object result)
	{
		bool signedIn = FacebookAndroid.s_isOpen;
		PluginQueue.Later(() =>
		{
			if (completionHandler == null) return;
			if (signedIn) completionHandler(null, result);
			else completionHandler(FacebookManager.NoSession, null);
		});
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
