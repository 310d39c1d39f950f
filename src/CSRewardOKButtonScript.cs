/*
 * On click, sends Hide by name to m_RewardUIRoot and plays the click sound; nothing happens while
 * the root is unset.
 */
using UnityEngine;

public class CSRewardOKButtonScript : MonoBehaviour {
	public GameObject m_RewardUIRoot;
	
	void OnClick() {
		if(m_RewardUIRoot != null) {
			m_RewardUIRoot.SendMessage("Hide");
			CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
		}
	}
}
