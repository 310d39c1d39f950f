/*
 * Handles one settings toggle. A click flips the saved option for its type and updates the switch
 * graphic or the control labels. It also applies the change to the audio, then saves the options
 * and plays a click sound.
 */
using UnityEngine;



public class CSSettingScript : MonoBehaviour
{
    public enum BUTTON_TYPE
    {
        MUSIC,
        SOUND,
        CONTROL,
    }

    public BUTTON_TYPE m_ButtonType;

    public UILabel m_GyroText;
    public UILabel m_HandText;

    /// <summary>
    /// Distance the knob and the label move between the on and off positions.
    /// </summary>
    protected Vector3 m_SwitchOffset = new Vector3(100, 0f, 0f);
    public UILabel m_OnOffText;
    public UISprite m_SwitchButton;

    /// <summary>
    /// Moves the knob and label in opposite directions from their current spots, e.g. knob x 0 and
    /// label x 50 become 100 and -50 for true, so calls need to alternate to stay between two
    /// positions.
    /// </summary>
    void Switch(bool enable)
    {
        if (enable)
        {
            m_SwitchButton.transform.localPosition = m_SwitchButton.transform.localPosition + m_SwitchOffset;

            m_OnOffText.text = "ON";
            m_OnOffText.color = Color.white;

            m_OnOffText.transform.localPosition = m_OnOffText.transform.localPosition - m_SwitchOffset;
        }
        else
        {
            m_SwitchButton.transform.localPosition = m_SwitchButton.transform.localPosition - m_SwitchOffset;

            m_OnOffText.text = "OFF";
            m_OnOffText.color = Color.gray;

            m_OnOffText.transform.localPosition = m_OnOffText.transform.localPosition + m_SwitchOffset;
        }
    }

    void OnClick()
    {
        if (m_ButtonType == BUTTON_TYPE.CONTROL)
        {
            CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer = !CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer;

            m_GyroText.gameObject.SetActive(CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);
            m_HandText.gameObject.SetActive(!CSSaveDataScript.m_OptionSaveData.m_UseAccelerometer);
        }
        else if (m_ButtonType == BUTTON_TYPE.MUSIC)
        {
            // Turning music back on restarts the lobby track; turning it off only disables music.
            CSSaveDataScript.m_OptionSaveData.m_MusicOn = !CSSaveDataScript.m_OptionSaveData.m_MusicOn;

            Switch(CSSaveDataScript.m_OptionSaveData.m_MusicOn);
            CSAudioManager.EnableMusic(CSSaveDataScript.m_OptionSaveData.m_MusicOn);

            if (CSSaveDataScript.m_OptionSaveData.m_MusicOn)
            {
                CSAudioManager.PlayMusic((int)CSAudioManager.MUSIC.MUSIC_LOBBY, false, true);
            }
        }
        else if (m_ButtonType == BUTTON_TYPE.SOUND)
        {
            CSSaveDataScript.m_OptionSaveData.m_SoundOn = !CSSaveDataScript.m_OptionSaveData.m_SoundOn;

            Switch(CSSaveDataScript.m_OptionSaveData.m_SoundOn);
            CSAudioManager.EnableSound(CSSaveDataScript.m_OptionSaveData.m_SoundOn);
        }

        // Options are saved after every click, whatever the type.
        CSSaveDataScript.SaveOptions();
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
    }
}
