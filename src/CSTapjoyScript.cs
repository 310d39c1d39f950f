using UnityEngine;

/// <summary>
/// The Tapjoy offer wall and tap points. No Tapjoy plugin is in this build, so this is a plain
/// stand-in: the offer wall never opens and no points or coins are ever granted.
/// </summary>
public class CSTapjoyScript
{
	public static void GetTapPoints()
	{
		Debug.Log("Tapjoy: tap points 0 (no offer service)");
	}

	public static void ShowOffers()
	{
		Debug.Log("Tapjoy: offer wall unavailable (no offer service)");
	}
}
