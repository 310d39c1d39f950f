/*
 * On click, sends ChangeLevel with this button's scene type to m_Root, with no error if nothing
 * receives it, and plays the click sound.
 */
using UnityEngine;

public class CSThemeButtonScript : MonoBehaviour {

    public CSGlobalDefineScript.SCENE_TYPE m_Type;
    public GameObject m_Root;

    void OnClick() {
        m_Root.SendMessage("ChangeLevel", m_Type, SendMessageOptions.DontRequireReceiver);
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
    }
}
