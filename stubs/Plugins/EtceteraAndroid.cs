// Stand-in for the Etcetera Android plugin: the web view and mail composer print to standard output; a native alert prints its title, message and buttons and stays open until EtceteraAndroid.AnswerDialog (the host's `answer` command) presses one of its buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void Clicked(string button)
	{
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
	}
}

public static class EtceteraAndroid
{
	/// <summary>Open alerts, oldest first; each is the list of its button texts.</summary>
	static List<string[]> s_alerts = new List<string[]>();

	static EtceteraAndroid()
	{
		Engine.OnReset += () => s_alerts.Clear();
	}

	public static void showAlert(string title, string message, string positiveButton)
	{
		Show(title, message, new string[] { positiveButton });
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Show(title, message, new string[] { positiveButton, negativeButton });
	}

	public static void showWebView(string url)
	{
		Console.Out.WriteLine("[webview] " + url);
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Console.Out.WriteLine("[mail] to: " + toAddress + " | subject: " + subject + " | body: " + text);
	}

	/// <summary>
	/// Presses the button with this text (or its number, from 1) on the newest open alert that has
	/// it; the alert closes and alertButtonClickedEvent carries the button's text. False when no
	/// open alert has that button.
	/// </summary>
	public static bool AnswerDialog(string button)
	{
		button = (button ?? string.Empty).Trim();
		for (int i = s_alerts.Count - 1; i >= 0; i--)
		{
			string[] buttons = s_alerts[i];
			int number;
			string pressed = Array.Find(buttons, b => string.Equals(b, button, StringComparison.OrdinalIgnoreCase));
			if (pressed == null && int.TryParse(button, out number) && number >= 1 && number <= buttons.Length)
				pressed = buttons[number - 1];
			if (pressed == null) continue;
			s_alerts.RemoveAt(i);
			Console.Out.WriteLine("[dialog] closed: " + pressed);
			EtceteraAndroidManager.Clicked(pressed);
			return true;
		}
		Console.Out.WriteLine(s_alerts.Count == 0 ? "[dialog] none open" : "[dialog] no button \"" + button + "\"");
		return false;
	}

	static void Show(string title, string message, string[] buttons)
	{
		s_alerts.Add(buttons);
		Console.Out.WriteLine("[dialog] " + title + " | " + message + " | buttons: [" + string.Join("] [", buttons) + "]");
	}
}
