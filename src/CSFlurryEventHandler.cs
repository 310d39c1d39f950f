/*
 * Writes the game's analytics events to the Unity log, one line each. Each public method names one
 * event and passes its parameters to LogEvent as name, value pairs, and LogEvent formats them. The
 * single shared instance is made on the first use of Instance.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// The game's analytics events. Each is logged as its name and parameters.
/// </summary>
public class CSFlurryEventHandler
{
	private static CSFlurryEventHandler s_instance;
	public static CSFlurryEventHandler Instance {
		get {
			if (s_instance == null)
				s_instance = new CSFlurryEventHandler();
			return s_instance;
		}
	}

	/// <summary>
	/// Logs one event; parameters come in name, value pairs.
	/// </summary>
	void LogEvent(string eventName, params object[] parameters)
	{
		StringBuilder text = new StringBuilder("Flurry event: " + eventName);
		// Reads the parameters two at a time, so a trailing name with no value is dropped. The
		// first pair follows a space and later pairs a comma, so Stage_Start(3) logs "Flurry
		// event: Stage_Start Stage=3".
		for (int i = 0; i + 1 < parameters.Length; i += 2)
			text.Append(i == 0 ? " " : ", ").Append(parameters[i]).Append('=').Append(parameters[i + 1]);
		Debug.Log(text.ToString());
	}

	public void FirstGame_Start() { LogEvent("FirstGame_Start"); }
	public void Stage_Start(int stage) { LogEvent("Stage_Start", "Stage", stage); }

	public void Stage_End(int stage, string result, int maxCombo, int gold, int score)
	{
		// Stage_End(2, "Win", 15, 40, 900) logs "Flurry event: Stage_End Stage=2, Result=Win,
		// MaxCombo=15, Gold=40, Score=900".
		LogEvent("Stage_End", "Stage", stage, "Result", result, "MaxCombo", maxCombo, "Gold", gold, "Score", score);
	}

	public void Tutorial01_End() { LogEvent("Tutorial01_End"); }
	public void Tutorial02_End() { LogEvent("Tutorial02_End"); }
	public void Chara_Buy(int angel) { LogEvent("Chara_Buy", "Angel", angel); }
	/// <summary>
	/// Bool values are appended through their ToString, so they show as True or False.
	/// </summary>
	public void SwimSuit_Used(int bikini, bool isPreferred) { LogEvent("SwimSuit_Used", "Bikini", bikini, "Preferred", isPreferred); }
	public void SwimRing_Used(int swimring) { LogEvent("SwimRing_Used", "SwimRing", swimring); }
	public void Wing_Used() { LogEvent("Wing_Used"); }
	public void Bubble_Used() { LogEvent("Bubble_Used"); }
	public void Magnet_Used() { LogEvent("Magnet_Used"); }
	public void CollectBook_Redeem(string reward) { LogEvent("CollectBook_Redeem", "Reward", reward); }
	public void Castle_Buy(int level, int coins, string productId) { LogEvent("Castle_Buy", "Level", level, "Coins", coins, "Product", productId); }
	public void MissionDaily_Finished(int mission) { LogEvent("MissionDaily_Finished", "Mission", mission); }
	public void MissionChallenge_Finished(int mission) { LogEvent("MissionChallenge_Finished", "Mission", mission); }
	public void Photo_Pick(string rank, int pose, bool isPreferred) { LogEvent("Photo_Pick", "Rank", rank, "Pose", pose, "Preferred", isPreferred); }
	public void Photo_Saved(int pose) { LogEvent("Photo_Saved", "Pose", pose); }
	public void Photo_Shared(int pose) { LogEvent("Photo_Shared", "Pose", pose); }
	public void Announce_Clicked() { LogEvent("Announce_Clicked"); }
	public void Credit_Clicked() { LogEvent("Credit_Clicked"); }
}
