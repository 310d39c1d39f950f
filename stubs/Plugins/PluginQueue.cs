// Stand-in for the native side of the plugins: their answers reach the game on the main thread in a later frame, as the native callbacks do.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the plugins' queued answers from the Update of a hidden object made on demand.
/// </summary>
internal class PluginQueue : MonoBehaviour
{
	static PluginQueue s_instance;
	static List<Action> s_pending = new List<Action>();

	static PluginQueue()
	{
		Engine.OnReset += () => s_pending.Clear();
	}

	internal static void Later(Action answer)
	{
		if (s_instance == null)
			s_instance = new GameObject("PluginQueue").AddComponent<PluginQueue>();
		s_pending.Add(answer);
	}

	void Update()
	{
		Action[] due = s_pending.ToArray();
		s_pending.Clear();
		foreach (Action answer in due)
			answer();
	}
}
