// Stand-in for NGUI 2: NGUITools (only SetActive).
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go)
			go.SetActive(state);
	}
}
