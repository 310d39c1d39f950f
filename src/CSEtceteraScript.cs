using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Native alert boxes, the web page view and the mail composer, over the Etcetera plugin.
/// </summary>
public class CSEtceteraScript
{
	class MessageBoxInfo
	{
		public string		m_OkButton;
		public string		m_CancelButton;
		public Action<bool>	m_OnClosed;
	}

	/// <summary>
	/// Boxes still open, oldest first. The plugin tells only which button text was pressed, so the
	/// newest open box with that button is the one it closed.
	/// </summary>
	private static List<MessageBoxInfo> s_openBoxes = new List<MessageBoxInfo>();
	private static bool s_isListening = false;

	/// <summary>
	/// A box with one button and no answer.
	/// </summary>
	public static void MessageBox(string title, string message, string button)
	{
		MessageBox(title, message, button, null, null);
	}

	/// <summary>
	/// A box with an OK and a cancel button; onClosed gets true when OK was pressed.
	/// </summary>
	public static void MessageBox(string title, string message, string okButton, string cancelButton, Action<bool> onClosed)
	{
		if (!s_isListening)
		{
			s_isListening = true;
			EtceteraAndroidManager.alertButtonClickedEvent += OnAlertButtonClicked;
		}

		MessageBoxInfo box = new MessageBoxInfo();
		box.m_OkButton = okButton;
		box.m_CancelButton = cancelButton;
		box.m_OnClosed = onClosed;
		s_openBoxes.Add(box);

		if (cancelButton == null)
			EtceteraAndroid.showAlert(title, message, okButton);
		else
			EtceteraAndroid.showAlert(title, message, okButton, cancelButton);
	}

	static void OnAlertButtonClicked(string button)
	{
		for (int i = s_openBoxes.Count - 1; i >= 0; i--)
		{
			MessageBoxInfo box = s_openBoxes[i];
			if (button == box.m_OkButton || button == box.m_CancelButton)
			{
				s_openBoxes.RemoveAt(i);
				if (box.m_OnClosed != null)
					box.m_OnClosed(button == box.m_OkButton);
				return;
			}
		}
	}

	public static void ShowWebPage(string url)
	{
		EtceteraAndroid.showWebView(url);
	}

	/// <summary>
	/// Opens a blank feedback mail for the player to address and write.
	/// </summary>
	public static void ShowMailComposer()
	{
		EtceteraAndroid.showEmailComposer(string.Empty, "Feedback", string.Empty, false);
	}
}
