using UnityEngine;

/// <summary>
/// The shop's bikini list. Initial, sent when the bikini tab opens and after an angel is bought,
/// marks the selected bikini again on the next Update.
/// </summary>
public class CSBikiniStoreScript : CSBikiniItemManagerScript2 {

	public static CSBikiniStoreScript m_Instance;

	void Awake() {
		m_Instance = this;
	}

	void OnDestroy() {
		m_Instance = null;
	}

	public void Initial() {
		m_IsFirstUpdate = true;
	}
}
