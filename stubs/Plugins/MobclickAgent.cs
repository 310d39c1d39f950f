// Stand-in for the Umeng analytics plugin: each event is printed to standard error with its label.
using System;

public static class MobclickAgent
{
	public static void onEvent(string eventId)
	{
		Console.Error.WriteLine("[analytics] " + eventId);
	}

	public static void onEvent(string eventId, string label)
	{
		Console.Error.WriteLine("[analytics] " + eventId + " label=" + label);
	}
}
